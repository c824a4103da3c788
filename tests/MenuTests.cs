using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Scene
{
    Menu_UIController menu;

    public MenuTests()
    {
        menu = Make("Canvas").AddComponent<Menu_UIController>();
        menu.MenuPanel = Make("MenuPanel");
        menu.LevelPanel = Make("LevelPanel");
        menu.Loading = Make("Loading");
        menu.ShopPanel = Make("ShopPanel");
        menu.Coins = Make("Coins").AddComponent<Text>();
        menu.Locks = new[] { Make("Lock0"), Make("Lock1"), Make("Lock2") };
        PlayerPrefs.SetInt("LevelsUnlocked", 1);
    }

    [Theory]
    [InlineData(1, "screen LevelSelection")]
    [InlineData(0, "screen MainMenu")]
    public void OpensAtTheSavedPanel(int saved, string screen)
    {
        PlayerPrefs.SetInt("Menu", saved);
        Engine.Run(0.1f);
        Assert.Equal(saved == 1, menu.LevelPanel.activeSelf);
        Assert.Equal(saved == 0, menu.MenuPanel.activeSelf);
        // The saved Menu choice is used once and then reset to 0.
        Assert.Equal(0, PlayerPrefs.GetInt("Menu"));
        Assert.Contains(screen, log.ToString());
    }

    [Fact]
    public void CoinsAndLocksFollowThePrefsEveryFrame()
    {
        Engine.Run(0.1f);
        PlayerPrefs.SetInt("Coins", 250);
        Engine.Run(0.1f);
        Assert.Equal("250", menu.Coins.text);
        Assert.False(menu.Locks[1].activeSelf);
        Assert.True(menu.Locks[2].activeSelf);
    }

    [Fact]
    public void ButtonsSwitchThePanelsAndLoadingHidesAfterThreeSeconds()
    {
        Engine.Run(0.1f);
        menu.StartGame();
        Assert.True(menu.LevelPanel.activeSelf);
        Engine.Run(2.9f);
        // Loading stays up through 2.9 s of frames and is gone by 3.1 s.
        Assert.True(menu.Loading.activeSelf);
        Engine.Run(0.2f);
        Assert.False(menu.Loading.activeSelf);
        menu.Shop();
        Assert.True(menu.ShopPanel.activeSelf);
        Assert.False(menu.MenuPanel.activeSelf);
        menu.Done();
        Assert.False(menu.ShopPanel.activeSelf);
        menu.BackMenu();
        Assert.True(menu.MenuPanel.activeSelf);
        Assert.False(menu.LevelPanel.activeSelf);
    }

    [Fact]
    public void OnlyAnUnlockedLevelIsSavedAndLoaded()
    {
        Engine.Run(0.1f);
        menu.LevelSelected(3);
        // Level 3 is beyond the one unlocked, so nothing is saved (GetInt falls back to 0) and no
        // scene loads. Level 2 is accepted, saved and loaded as scene index 2.
        Assert.Equal(0, PlayerPrefs.GetInt("LevelSelect"));
        Assert.DoesNotContain("Scene loaded", log.ToString());
        menu.LevelSelected(2);
        Assert.Equal(2, PlayerPrefs.GetInt("LevelSelect"));
        Assert.Contains("Scene loaded: 2", log.ToString());
    }

    [Fact]
    public void StoreLinksOpenTheirAddresses()
    {
        menu.More();
        menu.RateUs();
        Assert.Contains("OpenURL https://play.google.com/store/apps/dev?", log.ToString());
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", log.ToString());
    }

    [Fact]
    public void PreloadedLevelIsHeldUntilActivated()
    {
        // A second of frames alone does not bring the preloaded "Cartoon City2" in; after
        // ActivateScene it loads at the end of the next frame.
        Engine.Run(1);
        Assert.DoesNotContain("Cartoon City2", log.ToString());
        menu.ActivateScene();
        Engine.Run(0.1f);
        Assert.Contains("Scene loaded: Cartoon City2", log.ToString());
    }
}
