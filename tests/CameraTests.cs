using UnityEngine;
using Xunit;

public class CameraTests : Scene
{
    CameraControl2 cam;
    GameObject buttons;
    AudioSource clip;
    float X => cam.transform.position.x;

    public CameraTests()
    {
        cam = Make("Main Camera").AddComponent<CameraControl2>();
        buttons = Make("Buttons", 0, cam.transform);
        cam.waypoints = new[] { Make("W0").transform, Make("W1", 10).transform, Make("W2", 20).transform, Make("W3", 30).transform };
        cam.AboutPanel = new[] { Make("About") };
        cam.Tbale = Make("Table");
        cam.BtnClip = Make("BtnClip");
        clip = cam.BtnClip.AddComponent<AudioSource>();
        clip.clip = new AudioClip { length = 0.5f };
        cam.buttonSound = new AudioClip();
        cam.speed = 10;
    }

    [Theory]
    [InlineData(0, 10)]
    [InlineData(1, 20)]
    public void FliesFromWaypointZeroAndRests(int selection, float end)
    {
        PlayerPrefs.SetInt("Selection", selection);
        Engine.Run(0.6f);
        Assert.Equal(5, X, 3);
        Engine.Run(3);
        Assert.Equal(end, X, 3);
    }

    [Fact]
    public void StartGameShowsTheTableForSevenSecondsThenHeadsToWaypointTwo()
    {
        Engine.Run(2);
        cam.StartGame();
        Assert.False(buttons.activeSelf);
        Assert.True(clip.isPlaying);
        Engine.Run(0.4f);
        Assert.NotSame(cam.buttonSound, clip.clip);
        Engine.Run(0.2f);
        Assert.Same(cam.buttonSound, clip.clip);
        Assert.Equal(16, X, 3);
        Engine.Run(6.3f);
        Assert.True(cam.Tbale.activeSelf);
        Engine.Run(0.2f);
        Assert.False(cam.Tbale.activeSelf);
        Assert.True(buttons.activeSelf);
        Engine.Run(2);
        Assert.Equal(20, X, 3);
    }

    [Fact]
    public void AboutBackAndLoading2MoveBetweenWaypoints()
    {
        Engine.Run(2);
        cam.AboutClicked();
        Assert.True(cam.AboutPanel[0].activeSelf);
        Engine.Run(3);
        // About flies from 10 to W3 at 30, Back returns to W1 at 10, and Loading2 goes on to W2 at
        // 20.
        Assert.Equal(30, X, 3);
        cam.Back();
        Engine.Run(3);
        Assert.Equal(10, X, 3);
        cam.Loading2();
        Engine.Run(1);
        Assert.Equal(20, X, 3);
    }
}
