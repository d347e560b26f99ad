using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class MenuTests
{
    static string Front => Object.FindObjectOfType<menu>().wrtext.text.Split('\n')[0];

    static bool StartOnScreen => Object.FindObjectOfType<buttonController>().btx.transform.position.x < EngineHost.ScreenWidth;

    [Fact]
    public void ArrowKeysAndDragTurnTheCarousel()
    {
        Play.Start();
        Assert.Equal("Aredhel", Front);
        Play.Do("right");
        Assert.Equal("Brodjoc", Front);
        Play.Do("left", "left");
        Assert.Equal("Suxiris", Front);
        Play.Do("drag -60");
        Assert.Equal("Aredhel", Front);
        Play.Do("drag 120");
        Assert.Equal("Jondalar", Front);
    }

    [Fact]
    public void ClicksPickThreeHeroesAndTheStartButtonFollows()
    {
        Play.Start();
        Play.Do("click", "right", "click", "right");
        Assert.False(StartOnScreen);
        Play.Do("click");
        Assert.Equal(new[] { 0, 1, 2 }, menu.selectIDs);
        Assert.True(StartOnScreen);
        var menuScene = Object.FindObjectOfType<menu>();
        Assert.Equal(0.46f, menuScene.characters[2].GetComponent<SpriteRenderer>().color.r);

        Play.Do("right", "click");
        Assert.Equal(new[] { 0, 1, 2 }, menu.selectIDs);

        Play.Do("left", "click");
        Assert.Equal(new[] { 0, 1, -1 }, menu.selectIDs);
        Assert.Equal(1f, menuScene.characters[2].GetComponent<SpriteRenderer>().color.r);
        Assert.False(StartOnScreen);
    }

    [Fact]
    public void StartLoadsTheForestWithThePickedParty()
    {
        Play.Start();
        Play.Do("click", "start");
        Assert.NotNull(Object.FindObjectOfType<menu>());

        Play.Party(10, 3, 5);
        Assert.Null(Object.FindObjectOfType<menu>());
        Assert.Equal(new[] { "Suxiris", "PenPen", "Ug" }, GameController.characters.Select(c => c.GetType().Name));
        Assert.All(GameController.characters, c => Assert.Equal(c.maxhp, c.hp));
    }

    [Fact]
    public void ForestAloneFightsTheDefaultParty()
    {
        Play.Start("Forest");
        Assert.Equal(new[] { "Brodjoc", "Rhia", "Jondalar" }, GameController.characters.Select(c => c.GetType().Name));
    }
}
