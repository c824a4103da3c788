/*
 * Puts one enemy with an agent, animator, audio source and minimap item into a scene with a
 * player, and checks how it reacts. It idles while the player's Body is beyond 35, runs to a
 * usable Obstacle cover and hides there facing the player, and chases to within 20 when there is
 * no cover. It dies to the fourth headshot or the tenth body hit, lowering GameManager's count
 * once. Range is taken from the Body child, so the root Player sits far off at 1000 while Body
 * sets the distance; the follower test moves the root instead. Two enemies are counted, so a
 * second decrement would show.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class LevelTests : Scene
{
    GameObject player;
    Transform body;
    AIMovement enemy;
    Animator anim;
    float X => enemy.transform.position.x;
    GameManager manager;

    public LevelTests()
    {
        player = Make("Player", 1000);
        player.tag = "Player";
        body = Make("Body", 36, player.transform).transform;
        manager = Make("GameManager").AddComponent<GameManager>();
        manager.totalEnemies = 2;
        enemy = Make("Enemy").AddComponent<AIMovement>();
        enemy.gameObject.AddComponent<NavMeshAgent>();
        anim = enemy.gameObject.AddComponent<Animator>();
        enemy.gameObject.AddComponent<AudioSource>();
        enemy.gameObject.AddComponent<bl_MiniMapItem>();
        enemy.headShot = new AudioClip();
    }

    /// <summary>
    /// Adds a wall at x, tagged Obstacle and carrying a HidePosition, as the cover the enemy looks
    /// for.
    /// </summary>
    HidePosition Cover(float x)
    {
        GameObject cover = Make("Wall", x);
        cover.tag = "Obstacle";
        return cover.AddComponent<HidePosition>();
    }

    [Fact]
    public void IdleBeyond35ThenRunsToCoverAndHidesFacingThePlayer()
    {
        Cover(-10);
        Engine.Run(1);
        Assert.False(enemy.caught);
        body.position = new Vector3(34, 0, 0);
        Engine.Run(4);
        Assert.Equal(-10, X, 3);
        Assert.True(anim.GetBool("Hide"));
        Assert.Equal(90, enemy.transform.rotation.eulerAngles.y, 3);
    }

    [Fact]
    public void CoverIsNotRunToWhileItCannotBeUsed()
    {
        HidePosition cover = Cover(10);
        cover.CanMove = false;
        body.position = new Vector3(30, 0, 0);
        Engine.Run(4);
        Assert.Equal(0, X);
        cover.CanMove = true;
        Engine.Run(4);
        Assert.Equal(10, X, 3);
    }

    [Fact]
    public void WithNoCoverChasesAndStopsWithin20()
    {
        body.position = new Vector3(30, 0, 0);
        Engine.Run(2);
        Assert.True(anim.GetBool("Run"));
        Engine.Run(4);
        // Chasing a body at 30 from 0, the enemy halts at x between 10 and 10.5, that is 19.5 to
        // 20 short of it.
        Assert.InRange(30 - X, 19.5f, 20);
        Assert.True(anim.GetBool("Hide"));
    }

    [Fact]
    public void FourthHeadshotKillsOnceAndTakesTheEnemyOffTheMinimap()
    {
        body.position = new Vector3(30, 0, 0);
        Engine.Run(0.2f);
        for (int i = 0; i < 3; i++) enemy.HeadShot();
        Assert.Same(enemy.headShot, enemy.GetComponent<AudioSource>().lastPlayed);
        Assert.False(anim.GetBool("IsDead"));
        enemy.HeadShot();
        Assert.True(anim.GetBool("IsDead"));
        Assert.True(enemy.GetComponent<bl_MiniMapItem>().destroyed);
        enemy.HeadShot();
        enemy.TakeDamage();
        // The fifth headshot and the body hit after death do not lower the count again, so 2
        // becomes 1 only once.
        Assert.Equal(1, manager.totalEnemies);
        Engine.Run(1);
        Assert.Equal(0.35f, X, 3);
    }

    [Fact]
    public void TenthBodyHitKills()
    {
        Engine.Run(0.1f);
        for (int i = 0; i < 9; i++) enemy.TakeDamage();
        Assert.Equal(10, enemy.health);
        Assert.Equal(2, manager.totalEnemies);
        enemy.TakeDamage();
        Assert.Equal(1, manager.totalEnemies);
    }

    [Fact]
    public void ShootCopiesTheBulletAtTheMuzzle()
    {
        enemy.BulletPrefab = Make("Bullet");
        enemy.BulletPosition = Make("Muzzle", 3).transform;
        enemy.Shoot();
        Assert.Equal(3, GameObject.Find("Bullet(Clone)").transform.position.x);
    }

    [Fact]
    public void FollowerKeepsMovingToThePlayerPlusOffset()
    {
        AS_followPlayer follower = Make("Follower").AddComponent<AS_followPlayer>();
        follower.offset = new Vector3(0, 5, 0);
        Engine.Run(0.2f);
        Assert.Equal(0, follower.transform.position.y);
        Engine.Run(0.3f);
        Assert.Equal(5, follower.transform.position.y);
        player.transform.position = new Vector3(7, 0, 0);
        Engine.Run(1);
        Assert.Equal(7, follower.transform.position.x);
    }
}
