using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    static readonly string[] Pages = { "home", "settings", "store", "levelSelection", "garage" };

    static void OnlyPage(string page)
    {
        Assert.Equal(new[] { page }, Pages.Where(Play.Shown));
    }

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
        Assert.Equal("unlocked", PlayerPrefs.GetString(GameData.level + 1));
        Assert.Equal("unlocked", PlayerPrefs.GetString(GameData.car + 0));
        Assert.True(Play.Get<AudioSource>("music0").isPlaying);
        OnlyPage("home");
        Play.Log("wait 2.1");
        At(Play.Obj("menuCamPos").transform);
    }
}
