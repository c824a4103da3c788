/*
 * Keeps this object at the Player-tagged object's position plus offset, updated on a timer rather
 * than every frame.
 */
using UnityEngine;

public class AS_followPlayer : MonoBehaviour
{
    public GameObject playerGameObject;
    public Vector3 offset;
    public float Frequency = 0.3f;
   // Use this for initialization
   void Start()
   {
       playerGameObject = GameObject.FindGameObjectWithTag("Player");
            Frequency = 0.3f;
        // The first call comes after 0.3 s. The repeat interval is fixed once: 0.3 times a random
        // value.
        InvokeRepeating("changePosition",Frequency,Frequency*Random.value);
   }

    void changePosition()
   {
       
          transform.position =playerGameObject.transform.position + offset;
       
   }

}
