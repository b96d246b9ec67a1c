using UnityEngine;
using Xunit;

public class JobTests
{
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
        MonoBehaviour.Play(0);
        Assert.Equal("Gotenks(Clone)", Player.transform.parent.name);
        Assert.Equal("(3.00, 1.00, 0.00)", Player.transform.position.ToString());
        Assert.True(Player.GetComponent<Controller>().IsFly);
    }
}
