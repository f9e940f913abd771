/*
 * Drives the menu through Play. Each test makes a fresh first run with Play.Start, sends the same
 * typed commands a player's buttons would through Play.Log, and then checks which pages are
 * active, where the camera stands, which sounds play and what PlayerPrefs holds. Objects are
 * looked up by name in the running scene, so a renamed menu object breaks these tests rather than
 * the game.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// OnlyPage checks only these pages, so a page missing from this list is never caught showing
    /// alongside another.
    /// </summary>
    static readonly string[] Pages = { "home", "settings", "store", "levelSelection", "garage" };

    /// <summary>
    /// Passes when exactly one page of Pages is active in the hierarchy and it is the given one;
    /// with "settings" shown and every other page hidden, the filtered list is {"settings"}.
    /// </summary>
    static void OnlyPage(string page)
    {
        Assert.Equal(new[] { page }, Pages.Where(Play.Shown));
    }

    /// <summary>
    /// Position is compared per axis within 1e-3, but rotation only by the y Euler angle to three
    /// decimals, so tilt and roll are never checked.
    /// </summary>
    static void At(Transform expected)
    {
        Vector3 cam = Camera.main.transform.position, pos = expected.position;
        Assert.Equal(new[] { pos.x, pos.y, pos.z }, new[] { cam.x, cam.y, cam.z }, (a, b) => System.Math.Abs(a - b) < 1e-3);
        Assert.Equal(expected.eulerAngles.y, Camera.main.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void TheMenuOpens()
    {
        Play.Start();
        foreach (string button in new[] { "topStrip", "achBtn", "lbBtn", "moreGames", "bg2", "bg3", "bg4", "lock" })
            Assert.Equal(Vector3.zero, Play.Obj(button).transform.localScale);
        Assert.DoesNotContain(Engine.objects, o => o.name == "unlockAllBtn" && o.activeSelf);
        // Save keys are a GameData prefix with an index appended, so a first run has level 1 and
        // car 0 unlocked.
        Assert.Equal("unlocked", PlayerPrefs.GetString(GameData.level + 1));
        Assert.Equal("unlocked", PlayerPrefs.GetString(GameData.car + 0));
        Assert.True(Play.Get<AudioSource>("music0").isPlaying);
        OnlyPage("home");
        // The typed wait gives 2.1 seconds of play, which lets the camera settle on menuCamPos
        // before At compares.
        Play.Log("wait 2.1");
        At(Play.Obj("menuCamPos").transform);
    }

    [Fact]
    public void EachPageShowsAloneWithAClick()
    {
        Play.Start();
        AudioSource click = Play.Get<AudioSource>("sound0");
        foreach (string page in new[] { "settings", "store", "levelSelection", "garage" })
        {
            // Stopping the click first means isPlaying can only be true if this Show command
            // played it again.
            click.Stop();
            // The page name becomes the method name by capitalising its first letter, so
            // "levelSelection" calls MenuManager.ShowLevelSelection.
            Play.Log("MenuManager.Show" + char.ToUpper(page[0]) + page.Substring(1));
            OnlyPage(page);
            Assert.True(click.isPlaying);
        }
        Play.Log("wait 2.1");
        // Garage is the last page opened, so after the wait the camera must stand at garageCamPos.
        At(Play.Obj("garageCamPos").transform);
    }

    [Fact]
    public void NoClickWhenTheSoundIsOff()
    {
        Play.Start();
        // With the sound key set to 1, ShowSettings must not start the click that the test above
        // hears.
        GameData.SetSoundKey(1);
        AudioSource click = Play.Get<AudioSource>("sound0");
        click.Stop();
        Play.Log("MenuManager.ShowSettings");
        Assert.False(click.isPlaying);
    }

    [Fact]
    public void LevelSelectionLabelsItsButtonsAndScrollsToTheUnlockedLevels()
    {
        Play.Start();
        // Four unlocked levels are set before the page opens, and the scroll happens after it
        // opens: content starts at x 0 and sits at -1400 after 0.1 s.
        PlayerPrefs.SetInt(GameData.totalUnlockedLevels, 4);
        Play.Log("MenuManager.ShowLevelSelection");
        Transform content = Play.Obj("Content").transform;
        // Child i's second child holds the label ending in i + 1, so button 0 reads the prefix
        // followed by 1 and button 19 reads the prefix followed by 20.
        Assert.Equal(Enumerable.Range(1, 20).Select(i => "等级" + i), Enumerable.Range(0, 20).Select(i => content.GetChild(i).GetChild(1).GetComponent<Text>().text));
        Assert.Equal(0, content.localPosition.x);
        Play.Log("wait 0.1");
        Assert.Equal(-1400, content.localPosition.x);
    }

    [Fact]
    public void MenuGoesBackToTheGarageWhenTheGarageWasTheLastPageReported()
    {
        Play.Start();
        // Garage is the last page reported before the store, so ShowMenu returns to it; after
        // level selection, ShowMenu goes home.
        Play.Log("MenuManager.ShowGarage", "MenuManager.ShowStore", "MenuManager.ShowMenu");
        OnlyPage("garage");
        Play.Log("MenuManager.ShowLevelSelection", "MenuManager.ShowMenu");
        OnlyPage("home");
    }

    [Fact]
    public void GameServicesAreNotAvailable()
    {
        Play.Start();
        string log = Play.Log("MenuManager.ShowLb", "MenuManager.ShowAch", "MenuManager.ShowMoreGames");
        // Each of the three service buttons must log its own line containing "not available".
        Assert.Equal(3, log.Split('\n').Count(line => line.Contains("not available")));
    }

    [Fact]
    public void ALevelButtonSelectsItsLevelAndOpensTheGarage()
    {
        Play.Start();
        // "lv3.LoadBikeSelection" presses the button of level 3, which stores the level and opens
        // the garage.
        Play.Log("MenuManager.ShowLevelSelection", "lv3.LoadBikeSelection");
        Assert.Equal(3, GameData.GetSelectedLevel());
        OnlyPage("garage");
    }

    [Fact]
    public void TheGarageGoesRoundTheBikesAndShowsLocksAndBalance()
    {
        Play.Start();
        PlayerPrefs.SetInt(GameData.totalMoney, 750);
        // OnPrev from the first bike wraps round to the last one, bike15.
        Play.Log("MenuManager.ShowGarage", "GarageSelection.OnPrev");
        // Objects without a parent are left out, so only the bikes placed in the garage are
        // counted.
        Assert.Equal(new[] { "bike15" }, Engine.objects.Where(o => o.name.StartsWith("bike") && o.transform.parent && o.activeSelf).Select(o => o.name));
        Assert.True(Play.Shown("specs15") && Play.Shown("pricePatch"));
        Assert.False(Play.Shown("playBtn"));
        // The locked bike shows its price of 14000 against a balance of 750 and no play button.
        Assert.Equal("14000", Play.Get<Text>("priceText").text);
        Assert.Equal("750", Play.Get<Text>("totalMoneyText").text);
        Play.Log("GarageSelection.OnNext");
        Assert.True(Play.Shown("bike1") && Play.Shown("playBtn"));
        Assert.False(Play.Shown("bike15") || Play.Shown("pricePatch"));
    }

    [Fact]
    public void CheckBuyUnlocksABikeOnlyForEnoughCoins()
    {
        Play.Start();
        PlayerPrefs.SetInt(GameData.totalMoney, 1500);
        // Two OnNext calls from bike 1 reach car 2, which 1500 coins cannot buy: a toast is
        // logged, and coins and locks stay as they were.
        Play.Log("MenuManager.ShowGarage", "GarageSelection.OnNext", "GarageSelection.OnNext");
        string log = Play.Log("GarageSelection.CheckBuy");
        Assert.Contains("Toast: 金币不足", log);
        Assert.Equal(1500, Play.Coins());
        Assert.NotEqual("unlocked", PlayerPrefs.GetString(GameData.car + 2));
        Assert.False(Play.Shown("playBtn"));

        Play.Log("GarageSelection.OnPrev", "GarageSelection.CheckBuy");
        // Car 1 can be bought with 1500 coins: it unlocks and the balance drops to 500, so it cost
        // 1000.
        Assert.Equal("unlocked", PlayerPrefs.GetString(GameData.car + 1));
        Assert.Equal(500, Play.Coins());
        Assert.True(Play.Shown("playBtn"));
        Assert.False(Play.Shown("pricePatch"));

        // A further CheckBuy with 500 coins logs the same toast and spends nothing.
        Assert.Contains("Toast: 金币不足", Play.Log("GarageSelection.CheckBuy"));
        Assert.Equal(500, Play.Coins());
    }

    [Fact]
    public void LoadGameOpensTheRaceWithTheBikeAndLevel()
    {
        // Level 3 and bike 2: Race presses OnNext once, so car 2 is selected.
        Play.Race(3, 2);
        Assert.Equal(2, GameData.GetSelectedCar());
        Assert.True(Play.Obj("GameManager") && Play.Shown("bike2") && Play.Shown("level3"));
    }
}
