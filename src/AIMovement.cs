/*
 * Drives an enemy that stays idle until the player's first child comes within 35 units, and after
 * that never goes idle again. Once it is alerted, it runs to a random cover point tagged
 * "Obstacle" and faces the player from there. If the scene has no obstacles, it chases the player
 * and halts within 20 units. HeadShot and TakeDamage lower health. The first time health reaches
 * zero, they play the death animation, lower the GameManager's enemy count, remove the minimap
 * item and stop the agent.
 */
using UnityEngine;
using UnityEngine.AI;

public class AIMovement : MonoBehaviour
{
    private NavMeshAgent Nav;
    public GameObject Player;

    public float thrust = 100.0f;
    public float health = 100.0f;

    private Animator anim;

    private int hidePos;

    private float distance;

    public GameObject[] Targets;

    public GameObject BulletPrefab;
    public Transform BulletPosition;

    public bool caught;

    public AudioClip headShot;

    private bool isDead;

    void Start()
    {
        // Update never indexes this array while it is empty. Random.Range(0, 0) below returns 0.
        Targets = GameObject.FindGameObjectsWithTag("Obstacle");
        // Distances are measured to child 0 of the Player-tagged object, not to the tagged root.
        Player = GameObject.FindGameObjectWithTag("Player").transform.GetChild(0).gameObject;
        Nav = GetComponent<NavMeshAgent>();
        anim = GetComponent<Animator>();

        // The upper bound of the integer Random.Range is exclusive, so this is always a valid
        // index when there are obstacles.
        hidePos = Random.Range(0, Targets.Length);

    }

    void Update()
    {
        if(caught == false)
        {
            distance = Vector3.Distance(transform.position, Player.transform.position);

            if(distance < 35)
            {
                caught = true;
            }
        }
        else
        {
            if (Targets.Length > 0 && !isDead && caught)
            {
                // When the chosen cover point reports CanMove false, a new index is drawn every
                // frame until a movable point comes up.
                if (Targets[hidePos].GetComponent<HidePosition>().CanMove)
                {
                    distance = Vector3.Distance(transform.position, Targets[hidePos].transform.position);

                    // The agent counts as in cover once it is within its own stopping distance of
                    // the point.
                    if (distance <= Nav.stoppingDistance)
                    {
                        anim.SetBool("Hide", true);
                        transform.LookAt(Player.transform.position);
                    }
                    else
                    {
                        anim.SetBool("Hide", false);
                        anim.SetBool("Run", true);
                        Nav.SetDestination(Targets[hidePos].transform.position);
                    }
                }
                else
                {
                    hidePos = Random.Range(0, Targets.Length);
                }
            }
            else if (!isDead && caught)
            {
                distance = Vector3.Distance(transform.position, Player.transform.position);

                if (distance < 20)
                {
                    anim.SetBool("Hide", true);
                    Nav.Stop();
                    transform.LookAt(Player.transform.position);
                }
                else
                {
                    anim.SetBool("Hide", false);
                    anim.SetBool("Run", true);
                    Nav.Resume();
                    Nav.SetDestination(Player.transform.position);
                }
            }
        }
    }

    public void HeadShot()
    {
        health -= 25;
        GetComponent<AudioSource>().PlayOneShot(headShot, 0.7F);
        // The isDead guard makes the death effects run once, even though health keeps falling.
        // Three head shots (75) and three hits of 10 reach -5 on the last hit.
        if (health <= 0 && !isDead)
        {
            anim.SetTrigger("IsDead");
            GameObject.Find("GameManager").GetComponent<GameManager>().totalEnemies--;
            GetComponent<bl_MiniMapItem>().DestroyItem(true);
            Nav.Stop();
            isDead = true;
        }
    }
    public void TakeDamage()
    {
        print("hello");
        health -= 10;
        if(health <= 0 && !isDead)
        {
            anim.SetTrigger("IsDead");
            GameObject.Find("GameManager").GetComponent<GameManager>().totalEnemies--;
            GetComponent<bl_MiniMapItem>().DestroyItem(true);
            Nav.Stop();
            isDead = true;
        }
    }

    public void Shoot()
    {
        Instantiate(BulletPrefab, BulletPosition.position, BulletPosition.transform.rotation);
    }
}
