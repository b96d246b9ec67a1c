using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class JobTests
{
    /// <summary>
    /// The scene, the prefs and the heart count are static and shared by all tests, so each test
    /// resets them first.
    /// </summary>
    public JobTests()
    {
        GameObject.Scene.Clear();
        PlayerPrefs.DeleteAll();
        Library.heart = 0;
    }

    static GameObject Player => GameObject.Find("Player");

    [Fact]
    public void SpawnsChosenCharacterAtSp0()
    {
        PlayerPrefs.SetInt("Character", 2);
        Program.Level(true);
        // Play(0) runs only the Awake and Start rounds and no frames.
        MonoBehaviour.Play(0);
        Assert.Equal("Gotenks(Clone)", Player.transform.parent.name);
        Assert.Equal("(3.00, 1.00, 0.00)", Player.transform.position.ToString());
        Assert.True(Player.GetComponent<Controller>().IsFly);
    }

    [Fact]
    public void StarLevelScalesDamageLuckAndBadge()
    {
        PlayerPrefs.SetInt("StarVegito", 2);
        Program.Level(false);
        MonoBehaviour.Play(0);
        ConfigLevel level = Player.GetComponent<ConfigLevel>();
        // Star level 2 takes ten percent off each damage: 100 to 90, 250 to 225, 40 to 36.
        Assert.Equal(new[] { 90, 225 }, level.Dames1);
        Assert.Equal(new[] { 36 }, level.Dames2);
        Assert.Equal(9, Library.lucky);
        // Star level 2 shows ImageStars[1].
        Assert.Same(level.ImageStars[1], Player.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void CameraFollowsWithinBounds()
    {
        MainCamera camera = Program.Level(false);
        MonoBehaviour.Play(0);
        Player.transform.position = new Vector3(100, 5, 0);
        MonoBehaviour.Play(2);
        Assert.Equal("(41.11, 1.90, -10.00)", camera.transform.position.ToString());
        camera.MoveCamera = true;
        camera.MovePos = new Vector2(70, 8);
        // 0.02 seconds is exactly one frame.
        MonoBehaviour.Play(0.02f);
        Assert.Equal("(70.00, 8.00, -10.00)", camera.transform.position.ToString());

        GameObject.Scene.Clear();
        camera = Program.Level(true);
        MonoBehaviour.Play(0);
        Player.transform.position = new Vector3(-100, 1, 0);
        MonoBehaviour.Play(2);
        Assert.Equal("(-10.11, 3.00, -10.00)", camera.transform.position.ToString());
    }

    [Fact]
    public void CameraShakesForItsTime()
    {
        MainCamera camera = Program.Level(false);
        MonoBehaviour.Play(1);
        camera.ShakeCamera(0.5f, 0.3f);
        MonoBehaviour.Play(0.2f);
        Assert.True(camera.IsShake);
        MonoBehaviour.Play(0.2f);
        Assert.False(camera.IsShake);
    }

    [Fact]
    public void RevivesByVideo()
    {
        Program.Level(false);
        MonoBehaviour.Play(0);
        ADS ads = GameObject.Find("ADS").GetComponent<ADS>();
        ads.NumberRevival = 2;
        GameObject player = Player;
        player.transform.position = new Vector3(9, 0, 0);
        player.SetActive(false);
        AudioListener.volume = 0;
        // A skipped video must not revive the player.
        Program.Video(ads, ShowResult.Skipped);
        Assert.False(player.activeSelf);
        Program.Video(ads, ShowResult.Finished);
        Assert.True(player.activeSelf);
        Assert.Equal("(3.00, 1.00, 0.00)", player.transform.position.ToString());
        Assert.Equal("01", Program.Text("THeart"));
        Assert.Equal(1, AudioListener.volume);
        Assert.False(player.GetComponent<Controller>().IsRevivalUsedUp);
        Program.Video(ads, ShowResult.Finished);
        Assert.True(player.GetComponent<Controller>().IsRevivalUsedUp);
    }

    [Fact]
    public void GivesCoinsByVideoThenWaits()
    {
        ADS ads = Program.Menu();
        ads.ShowInterstitial = false;
        MonoBehaviour.Play(0);
        Assert.Null(ads.FullScreenAD);
        ads.GetCoinsADS();
        Advertisement.Close(ShowResult.Finished);
        Assert.Equal(400, Library.GetCoins());
        Assert.Equal("400", Program.Text("TCoins"));
        Assert.Equal("You get 400 coins !", Program.Text("InfoADS"));
        // Three seconds is 150 frames of 0.02 s.
        MonoBehaviour.Play(3);
        Assert.Null(GameObject.Find("InfoADS"));
        Assert.Equal(57, PlayerPrefs.GetInt("TimeADS", 0));
        ads.GetCoinsADS();
        Advertisement.Close(ShowResult.Finished);
        // A second request within the wait pays nothing, so the total stays 400.
        Assert.Equal("You need to wait 57 seconds to get additional 1 again !", Program.Text("InfoADS"));
        Assert.Equal(400, Library.GetCoins());
    }

    [Fact]
    public void DoublesLevelCoinsByVideo()
    {
        PlayerPrefs.SetInt("Coins", 20);
        Program.Level(false);
        MonoBehaviour.Play(0);
        ADS ads = GameObject.Find("ADS").GetComponent<ADS>();
        // Level builds the interstitial. The menu test turns ShowInterstitial off and gets none.
        Assert.NotNull(ads.FullScreenAD);
        Library.SetCoins(50);
        ads.isX2Coins = true;
        Program.Video(ads, ShowResult.Finished);
        Assert.Equal("100", Program.Text("Coins"));
        // 20 stored, plus 50 earned, plus the same 50 again makes 120. The label shows the doubled
        // 100.
        Assert.Equal(120, Library.GetCoins());
    }
}
