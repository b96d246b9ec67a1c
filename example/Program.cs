// The start: plays the engine's part. It builds the scenes that the scripts look up and runs them.
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Removing the root from Scene makes it and its whole hierarchy inactive. Find, Play and the
    /// behaviour lists then skip it, while Object.Instantiate can still copy it.
    /// </summary>
    static GameObject Prefab(GameObject root)
    {
        GameObject.Scene.Remove(root);
        return root;
    }

    /// <summary>
    /// Registers a new object in Scene. SetParent with worldPositionStays false keeps (x, y) as the
    /// offset from parent, or as the world position when parent is null.
    /// </summary>
    static GameObject Child(GameObject parent, string name, float x = 0, float y = 0)
    {
        GameObject child = new GameObject(name);
        child.transform.localPosition = new Vector3(x, y, 0);
        child.transform.SetParent(parent?.transform, false);
        return child;
    }

    static Sprite Sprite(float width) => new Sprite { bounds = new Bounds { size = new Vector3(width, 2, 0) } };

    /// <summary>
    /// Builds a character prefab: a root named after the character holds a Player child with the
    /// scripts and level data. Star is a separate prefab that ConfigLevel references.
    /// </summary>
    public static GameObject Character(string name)
    {
        GameObject player = Child(new GameObject(name), "Player");
        player.AddComponent<Controller>();
        player.AddComponent<SpriteRenderer>().sprite = Sprite(1);
        ConfigLevel level = player.AddComponent<ConfigLevel>();
        level.Dames1 = new[] { 100, 250 };
        level.Dames2 = new[] { 40 };
        level.ImageStars = new[] { Sprite(1), Sprite(1), Sprite(1) };
        level.Star = Prefab(new GameObject("Star"));
        level.Star.AddComponent<SpriteRenderer>();
        return Prefab(player.transform.parent.gameObject);
    }

    /// <summary>
    /// Builds the level scene that the scripts look up by name: spawn point, sky, map limits,
    /// camera, config, ads object, hearts text and the coins text of the level-cleared panel.
    /// </summary>
    public static MainCamera Level(bool fly)
    {
        Child(null, "sp0", 3, 1);
        Child(null, "sky").AddComponent<SpriteRenderer>().sprite = Sprite(40);
        GameObject limits = Child(null, "Limit Map");
        foreach (var (name, x, y) in new[] { ("Limit Right", -20f, 0f), ("Limit Left", 30f, 0f), ("Limit Top", 0f, 12f), ("Limit Bottom", 0f, -8f) })
        {
            Child(limits, name, x, y).AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
        }
        GameObject camera = Child(null, "Main Camera");
        camera.AddComponent<Camera>();
        MainCamera follow = camera.AddComponent<MainCamera>();
        follow.endmap = Child(null, "endmap", 50).transform;
        follow.IsFly = fly;
        Config config = Child(null, "Config").AddComponent<Config>();
        config.Character = new[] { Character("Vegito") };
        config.Active = true;
        config.IsFly = fly;
        // Prefabs registered under these names are what Resources.Load returns for them.
        foreach (string name in new[] { "Vegito", "Gotenks", "Ssjb Vegito" })
        {
            Resources.Assets[name] = Character(name);
        }
        Child(null, "ADS").AddComponent<ADS>();
        Child(null, "THeart").AddComponent<Text>();
        // Coins sits four levels deep, and Find still reaches it because each ancestor is active
        // and the top one is a root in Scene.
        GameObject coins = Child(Child(Child(Child(null, "Information"), "Level Cleared"), "Panel"), "Coins");
        coins.AddComponent<Text>();
        coins.AddComponent<X2Coins>();
        return follow;
    }

    public static ADS Menu()
    {
        Child(null, "InfoADS").AddComponent<Text>();
        GameObject shared = Child(null, "Shared");
        Store store = shared.AddComponent<Store>();
        store.TCoins = Child(shared, "TCoins").AddComponent<Text>();
        shared.AddComponent<Shared>().store = store;
        ADS ads = Child(null, "ADS").AddComponent<ADS>();
        ads.IsMainScene = true;
        return ads;
    }

    /// <summary>
    /// Throws NullReferenceException when no active object has this name or the object has no Text.
    /// </summary>
    public static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    /// <summary>
    /// Close fires only the callback stored by the latest Advertisement.Show. With none stored, it
    /// does nothing.
    /// </summary>
    public static void Video(ADS ads, ShowResult result)
    {
        ads.UnityAdsRewardVideo();
        Advertisement.Close(result);
    }

    public static void Main()
    {
        MainCamera camera = Level(false);
        // Awake and Start first run for every active behaviour, including ones created during
        // Start. Then two seconds at the fixed 0.02 s step give 100 frames.
        MonoBehaviour.Play(2);
        GameObject player = GameObject.Find("Player");
        Console.WriteLine(player.transform.parent.name + " spawned at sp0 " + player.transform.position);
        Console.WriteLine("Camera follows the player at " + camera.transform.position);

        // The player is deactivated first, so the printed active flag shows whether the video
        // callback turned it back on.
        player.SetActive(false);
        ADS ads = GameObject.Find("ADS").GetComponent<ADS>();
        Video(ads, ShowResult.Finished);
        Console.WriteLine("Revived by video: active " + player.activeSelf + " at " + player.transform.position + ", hearts " + Text("THeart"));

        // Adds 150 to the stored total. X2Coins counts the coins above the camera's currentCoins
        // as earned and credits them again.
        Library.SetCoins(150);
        ads.isX2Coins = true;
        Video(ads, ShowResult.Finished);
        Console.WriteLine("Level coins doubled by video: " + Text("Coins"));

        // Clearing Scene leaves PlayerPrefs and the static coroutine list as they are. Coroutines
        // of the cleared objects are dropped on the next frame because their owners are no longer
        // active.
        GameObject.Scene.Clear();
        ads = Menu();
        // One second, which is 50 frames, lets the menu scripts run Awake and Start before the
        // first coins video.
        MonoBehaviour.Play(1);
        ads.GetCoinsADS();
        Advertisement.Close(ShowResult.Finished);
        Console.WriteLine(Text("InfoADS") + " Store: " + Text("TCoins"));
        // Ten more seconds (500 frames) pass before the second request, and its InfoADS text is
        // printed with no video closed.
        MonoBehaviour.Play(10);
        ads.GetCoinsADS();
        Console.WriteLine(Text("InfoADS"));
    }
}
