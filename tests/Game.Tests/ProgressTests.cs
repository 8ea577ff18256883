/*
 * Checks level progress in the Level5 scene. A player entering an exit should store a level number
 * in preferences and load Level6. A door should start closed with its collider on; opening it
 * should turn the collider off and show its opened sprite.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ProgressTests : SceneTest
{
    public ProgressTests() : base("Level5") { }

    [Fact]
    public void A07_FinishingALevelSavesProgressAndLoadsTheNext()
    {
        PlayerPrefs.SetInt("lvl", 3);
        var exit = Obj("Exit", typeof(BoxCollider2D)).AddComponent<NextLevel>();
        Host.Frame();
        Enter(exit.gameObject, Player());
        Host.Frame();
        // The expected stored value is taken from the scene that is active after loading: Level6's
        // build index minus two.
        Assert.Equal(SceneManager.GetActiveScene().buildIndex - 2, PlayerPrefs.GetInt("lvl"));
        Assert.Equal("Level6", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void A07_DoorOpensAndCloses()
    {
        var door = Door();
        Host.Frame();
        Assert.False(door.Enter);
        Assert.True(door.GetComponent<BoxCollider2D>().enabled);
        door.Open();
        Assert.False(door.GetComponent<BoxCollider2D>().enabled);
        Assert.Same(door.opened, door.GetComponent<SpriteRenderer>().sprite);
    }
}
