// The engine's part: builds the menu and a level, plays frames, presses buttons, prints what is seen.
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

GameObject Make(string name, float x = 0, Transform parent = null)
{
    GameObject made = new GameObject(name);
    made.transform.position = new Vector3(x, 0, 0);
    made.transform.parent = parent;
    return made;
}

// These are the prefs the menu reads: 250 coins for the Coins text, and one level unlocked, so
// level 2 is accepted and level 3 refused later.
PlayerPrefs.SetInt("Coins", 250);
PlayerPrefs.SetInt("LevelsUnlocked", 1);
GameObject intro = Make("Intro");
// The timer is a child of Intro, so once Intro is hidden its behaviour drops out of the frame
// loop.
LoadingTimer timer = Make("IntroAnimation", 0, intro.transform).AddComponent<LoadingTimer>();
AudioSource introSound = timer.gameObject.AddComponent<AudioSource>();
introSound.clip = new AudioClip { name = "intro" };
timer.Sound = new AudioClip { name = "intro2" };
timer.SoundObj = Make("MenuMusic");
timer.SoundObj.AddComponent<AudioSource>();
Menu_UIController menu = Make("Canvas").AddComponent<Menu_UIController>();
menu.MenuPanel = Make("MenuPanel");
menu.LevelPanel = Make("LevelPanel");
menu.Loading = Make("Loading");
menu.ShopPanel = Make("ShopPanel");
menu.Coins = Make("Coins").AddComponent<Text>();
menu.Locks = new[] { Make("Lock0"), Make("Lock1"), Make("Lock2") };
CameraControl2 cam = Make("Main Camera").AddComponent<CameraControl2>();
// The waypoints lie 10 apart on x, so the printed camera x tells which one the camera has reached.
cam.waypoints = new[] { Make("W0").transform, Make("W1", 10).transform, Make("W2", 20).transform, Make("W3", 30).transform };
cam.AboutPanel = new[] { Make("About") };
cam.Tbale = Make("Table");
cam.BtnClip = Make("BtnClip");
AudioSource clip = cam.BtnClip.AddComponent<AudioSource>();
clip.clip = new AudioClip { name = "click", length = 0.5f };
cam.buttonSound = new AudioClip { name = "button" };
cam.speed = 5;
// The print lists shown panels in this order. Buttons is made as the camera's child, which is the
// object CameraTests see StartGame hide.
GameObject[] panels = [intro, timer.SoundObj, menu.MenuPanel, menu.LevelPanel, menu.Loading, menu.ShopPanel, Make("Buttons", 0, cam.transform),
    cam.Tbale, cam.AboutPanel[0], ..menu.Locks];
foreach (GameObject hidden in new[] { timer.SoundObj, menu.Loading, menu.ShopPanel, cam.Tbale, cam.AboutPanel[0] }) hidden.SetActive(false);

void Say(string step, string seen) => Console.WriteLine($"== {step}: {seen}");
void Press(string step, Action button, float seconds)
{
    button();
    Engine.Run(seconds);
    // This reads activeSelf, so an object under a hidden parent is still listed. A step of 0 s
    // prints the button's effect without running any frame.
    Say(step, $"shown {string.Join(" ", Array.ConvertAll(Array.FindAll(panels, p => p.activeSelf), p => p.name))}; coins {menu.Coins.text}; "
        + $"camera at {cam.transform.position}; button clip {clip.clip.name}; LevelSelect {PlayerPrefs.GetInt("LevelSelect")}");
}

Press("menu opens", () => { }, 0.1f);
foreach (Action introEvent in new Action[] { timer.Sound1, timer.Sound2, timer.SlowVolume, timer.Stop, timer.CallADs })
{
    introEvent();
    Say(introEvent.Method.Name, $"intro sound {introSound.clip.name}, playing {introSound.isPlaying}, volume {introSound.volume}");
}
Press("EndAnimation, 2 s on", timer.EndAnimation, 2);
Press("camera StartGame, 1 s on", cam.StartGame, 1);
Press("8 s on", () => { }, 7);
// Speed here is 5, half that of CameraTests, where About, Back and Loading2 end at x 30, 10 and
// 20.
Press("AboutClicked, 4 s on", cam.AboutClicked, 4);
Press("Back, 4 s on", cam.Back, 4);
Press("Loading2, 1 s on", cam.Loading2, 1);
Press("menu StartGame", menu.StartGame, 0);
Press("3 s on", () => { }, 3);
Press("Shop", menu.Shop, 0);
Press("Done", menu.Done, 0);
Press("BackMenu", menu.BackMenu, 0);
menu.More();
menu.RateUs();
Press("locked level 3 selected", () => menu.LevelSelected(3), 0);
Press("level 2 selected", () => menu.LevelSelected(2), 0);
// The preload the menu holds comes in at the end of the next frame and empties the scene again, so
// the level below is built only after it.
menu.ActivateScene();
Engine.Run(0.1f);

GameObject player = Make("Player", 100);
player.tag = "Player";
// The enemy measures its range to this Body child, while the follower tracks the root Player; the
// move further down sets both.
Transform body = Make("Body", 100, player.transform).transform;
Make("Wall", -10).AddComponent<HidePosition>().gameObject.tag = "Obstacle";
GameManager manager = Make("GameManager").AddComponent<GameManager>();
manager.totalEnemies = 1;
AIMovement enemy = Make("Enemy").AddComponent<AIMovement>();
enemy.gameObject.AddComponent<NavMeshAgent>();
Animator anim = enemy.gameObject.AddComponent<Animator>();
enemy.gameObject.AddComponent<AudioSource>();
enemy.gameObject.AddComponent<bl_MiniMapItem>();
enemy.BulletPrefab = Make("Bullet");
enemy.BulletPosition = enemy.transform;
AS_followPlayer follower = Make("Follower").AddComponent<AS_followPlayer>();
follower.offset = new Vector3(0, 5, -5);

void Level(string step) => Say(step, $"enemy at {enemy.transform.position}, caught {enemy.caught}, hiding {anim.GetBool("Hide")}, health {enemy.health}, "
    + $"dead {anim.GetBool("IsDead")}, on minimap {!enemy.GetComponent<bl_MiniMapItem>().destroyed}; follower at {follower.transform.position}; enemies left {manager.totalEnemies}");

Engine.Run(2);
Level("player far off");
player.transform.position = body.position = new Vector3(30, 0, 0);
Engine.Run(5);
Level("player near");
enemy.Shoot();
Say("enemy shoots", "bullet at " + GameObject.Find("Bullet(Clone)").transform.position);
enemy.TakeDamage();
Level("hit");
// The fourth headshot kills: IsDead is set, the minimap item is taken off, and enemies left goes
// from 1 to 0.
for (int i = 0; i < 4; i++) enemy.HeadShot();
Level("four headshots");
