/*
 * Static game state: heart and lucky counters, a saved position, and PlayerPrefs reads of
 * character, per-name stars, sound and coins.
 */
using UnityEngine;

public static class Library
{
    public static int heart;
    public static int lucky;
    public static Vector3 SavePosition;

    public static int GetCharacter()
    {
        return PlayerPrefs.GetInt("Character", 0);
    }
    public static int StartPlayer(string name)
    {
        return PlayerPrefs.GetInt("Star" + name, 1);
    }
    public static int GetSound()
    {
        return PlayerPrefs.GetInt("Sound", 1);
    }
    public static int GetCoins()
    {
        return PlayerPrefs.GetInt("Coins", 0);
    }
    /// <summary>
    /// Adds to the stored total instead of replacing it, so SetCoins(150) on 40 stored gives 190,
    /// and a negative argument subtracts.
    /// </summary>
    public static void SetCoins(int coins)
    {
        PlayerPrefs.SetInt("Coins", GetCoins() + coins);
        PlayerPrefs.Save();
    }
}
