using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class DeathTests
{
    [Fact]
    public void HurtBlinksAndTheDeadAreSkippedFadedAndUnclickable()
    {
        Play.Start("Forest");
        var brodjoc = Play.TurnOf<Brodjoc>();
        var e = GameController.enemies;
        Play.Do("skill 1");
        EngineHost.Click(e[0].gameObject);
        Play.Do("wait 2");
        Assert.True(e[0].GetComponent<SpriteRenderer>().color.a < 1);
        Play.Do("wait 60");
        Assert.Equal(1f, e[0].GetComponent<SpriteRenderer>().color.a);

        e[0].changeHP(-100);
        e[1].changeHP(-100);
        e[2].changeHP(1 - e[2].hp);
        Play.Do("wait 2");
        EngineHost.Click(e[0].gameObject);
        Play.Do("wait 2");
        Assert.True(GameController.searchingTarget);
        Assert.Equal(0, e[0].hp);

        Play.Do("enemy 3");
        Assert.False(GameController.searchingTarget);
        Assert.NotSame(brodjoc, Play.Turn);
        Assert.All(e, m => Assert.True(m.GetComponent<SpriteRenderer>().color.a < 1));
        var hp = GameController.characters.Select(c => c.hp).ToArray();
        for (int i = 0; i < 4; i++)
        {
            Play.Hit();
            Assert.IsAssignableFrom<Character>(Play.Turn);
        }
        Assert.Equal(hp, GameController.characters.Select(c => c.hp));
    }

    [Fact]
    public void IndigoAndUgDieLikeEveryoneElse()
    {
        Play.Party(2, 5, 1);
        var dying = new Character[] { Play.Hero<Indigo>(), Play.Hero<Ug>() };
        Assert.Equal(new[] { 1, 1 }, new[] { Attack.Buff.HASTE, Attack.Buff.BLESSED }.Select(b => dying[0].hasBuff(b)));
        foreach (var c in dying) c.changeHP(-100);
        Play.Do("wait 2");
        foreach (var c in dying)
        {
            Assert.Equal(1, c.hasBuff(Attack.Buff.DEAD));
            Assert.False(c.GetComponent<BoxCollider2D>().enabled);
        }
        for (int i = 0; i < 3; i++)
        {
            Play.Hit();
            Assert.IsType<Brodjoc>(Play.Turn);
        }
    }

    [Fact]
    public void ForestCameraIsOrthographicSizeFiveFullView()
    {
        Play.Start("Forest");
        var camera = Object.FindObjectOfType<Camera>();
        Assert.True(camera.orthographic);
        Assert.Equal(5f, camera.orthographicSize);
        Assert.Equal(new Rect(0, 0, 1, 1), camera.rect);
    }
}
