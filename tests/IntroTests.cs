/*
 * Checks the intro handover. On a first load (static LoadingTimer.iterator at 0), the first frame
 * resets Selection to 0, and the animation events play, swap, quieten and stop the intro sound.
 * EndAnimation then hides Intro, starts the menu music and raises iterator to 1. A later load
 * skips straight to the menu and keeps Selection.
 */
using UnityEngine;
using Xunit;

public class IntroTests : Scene
{
    GameObject intro;
    LoadingTimer timer;
    AudioSource audio;
    AudioSource music;

    public IntroTests()
    {
        PlayerPrefs.SetInt("Selection", 1);
        intro = Make("Intro");
        timer = Make("IntroAnimation", 0, intro.transform).AddComponent<LoadingTimer>();
        audio = timer.gameObject.AddComponent<AudioSource>();
        timer.Sound = new AudioClip();
        timer.SoundObj = Make("MenuMusic");
        music = timer.SoundObj.AddComponent<AudioSource>();
        timer.SoundObj.SetActive(false);
    }

    [Fact]
    public void FirstLoadPlaysTheIntroThenHandsOverToTheMenu()
    {
        Engine.Run(0.1f);
        Assert.Equal(0, PlayerPrefs.GetInt("Selection"));
        timer.Sound1();
        Assert.True(audio.isPlaying);
        timer.Sound2();
        Assert.Same(timer.Sound, audio.clip);
        timer.SlowVolume();
        Assert.Equal(0.3f, audio.volume);
        timer.Stop();
        Assert.False(audio.isPlaying);
        timer.EndAnimation();
        Assert.False(intro.activeSelf);
        Assert.True(music.isPlaying);
        Assert.Equal(1, LoadingTimer.iterator);
    }

    [Fact]
    public void LaterLoadSkipsTheIntroAndKeepsSelection()
    {
        // Set before the first frame so that Start already sees a later load.
        LoadingTimer.iterator = 1;
        Engine.Run(0.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("Selection"));
        Assert.False(intro.activeSelf);
        Assert.True(music.isPlaying);
        Assert.DoesNotContain("Menu Ads iter", log.ToString());
    }
}
