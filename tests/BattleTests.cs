using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests
{
    static int Damage(int baseDamage, int d, int a) => (int)Math.Ceiling(baseDamage * (21 - (d - a)) / 20.0);

    [Fact]
    public void SetUpPlacesBothSidesAndOrdersTurnsByInitiativePlusD3()
    {
        Play.Start("Forest");
        Assert.Equal(new[] { -5f, -6f, -7f }, GameController.characters.Select(c => c.transform.position.x));
        Assert.Equal(new[] { 5f, 6f, 7f }, GameController.enemies.Select(e => e.transform.position.x));
        var order = GameController.turnOrder;
        Assert.True(order.Select(t => t.chara).ToHashSet().SetEquals(GameController.characters.Concat<Creature>(GameController.enemies)));
        foreach (var t in order.Where(t => t.isPlayer))
            Assert.InRange(t.initiative - t.chara.initiative, 0, 2);
        for (int i = 1; i < 6; i++)
            Assert.True(order[i - 1].initiative >= order[i].initiative);
    }

    [Fact]
    public void TurnOrderTiesGoToTheHigherBaseInitiative()
    {
        var rolls = new[] { 3, 5, 5, 1, 3, 5 };
        var bases = new[] { 2, 0, 4, 1, 3, 1 };
        for (int i = 0; i < 6; i++)
        {
            var c = EngineHost.Prefab().AddComponent<Creature>();
            c.initiative = bases[i];
            GameController.turnOrder[i] = new GameController.Turn { initiative = rolls[i], chara = c };
        }
        GameController.turnOrderSort();
        Assert.Equal(new[] { 4, 1, 0, 3, 2, 1 }, GameController.turnOrder.Select(t => t.chara.initiative));
    }

    [Fact]
    public void PlayerTurnShowsTheHerosSkillsAndAClickStartsOne()
    {
        Play.Start("Forest");
        var hero = Play.Turn;
        Assert.IsAssignableFrom<Character>(hero);
        Assert.Equal(hero.skills.Select(s => s.name), Example.SkillButtons().Select(b => b.GetComponentInChildren<UnityEngine.UI.Text>().text));
        Play.Do("skill 1");
        Assert.True(GameController.searchingTarget);
        Assert.Empty(Example.SkillButtons());
        Assert.Same(hero, Play.Turn);
    }

    [Fact]
    public void ClickedMinotaurTakesTheFormulaDamage()
    {
        Play.Start("Forest");
        var minotaur = GameController.enemies[0];
        Play.Do("enemy 1");
        Assert.Equal(35, minotaur.hp);

        var jondalar = Play.TurnOf<Jondalar>();
        Play.Do("skill 1", "enemy 1");
        Assert.Equal(35 - Damage(10, minotaur.magicDefense, jondalar.magicAttack), minotaur.hp);
        Assert.NotSame(jondalar, Play.Turn);
    }

    [Fact]
    public void MultiHitSkillAsksForATargetPerHit()
    {
        Play.Start("Forest");
        var brodjoc = Play.TurnOf<Brodjoc>();
        var hp = GameController.enemies.Select(e => e.hp).ToArray();
        Play.Do("skill 1", "enemy 1", "enemy 1");
        Assert.Same(brodjoc, Play.Turn);
        Play.Do("enemy 2");
        Assert.NotSame(brodjoc, Play.Turn);
        int hit = Damage(13, 18, brodjoc.attack);
        Assert.Equal(new[] { hp[0] - 2 * hit, hp[1] - hit, hp[2] }, GameController.enemies.Select(e => e.hp));

        // Axe Slash baja la precision del Minotauro golpeado, no la de Ug
        Play.Party(5, 1, 2);
        var ug = Play.TurnOf<Ug>();
        Play.Do("skill 1", "enemy 1", "enemy 1");
        Assert.Equal(2, GameController.enemies[0].hasBuff(Attack.Buff.PRECISIONDOWN));
        Assert.Equal(0, ug.hasBuff(Attack.Buff.PRECISIONDOWN));
    }

    [Fact]
    public void RowSkillHitsEveryLivingMinotaur()
    {
        Play.Party(10, 1, 4);
        Play.Sturdy();
        GameController.enemies[1].giveBuff(Attack.Buff.DEAD);
        var suxiris = Play.TurnOf<Suxiris>();
        var hp = GameController.enemies.Select(e => e.hp).ToArray();
        Play.Do("skill 2", "enemy 1");
        int hit = Damage(15, 10, suxiris.magicAttack);
        Assert.Equal(new[] { hp[0] - hit, hp[1], hp[2] - hit }, GameController.enemies.Select(e => e.hp));
    }

    [Fact]
    public void MinotaursHitTheWeakestFrontLineHero()
    {
        Play.Start("Forest");
        for (int i = 0; i < 10 && GameController.characters.All(c => c.hp == c.maxhp); i++) Play.Hit();
        Assert.Equal(new[] { true, false, true }, GameController.characters.Select(c => c.hp == c.maxhp));

        var log = new System.Collections.Generic.List<string>();
        EngineHost.Log = log.Add;
        foreach (var c in GameController.characters) c.changeHP(-1000);
        Play.Hit();
        Assert.IsAssignableFrom<Enemy>(Play.Turn);
        Assert.DoesNotContain(log, l => l.Contains("Exception"));
    }

    [Fact]
    public void WithNoFrontLineTheWeakestIsHitAndIgnoredHeroesLast()
    {
        Play.Party(3, 2, 9);
        Play.Sturdy();
        var penpen = Play.Hero<PenPen>();
        for (int i = 0; i < 10 && GameController.characters.All(c => c.hp == c.maxhp); i++) Play.Hit();
        Assert.Equal(new[] { false, true, true }, GameController.characters.Select(c => c.hp == c.maxhp));

        Play.TurnOf<PenPen>();
        Play.Do("skill 2");
        Assert.Equal(1, penpen.hasBuff(Attack.Buff.IGNORED));
        var hp = GameController.characters.Select(c => c.hp).ToArray();
        for (int i = 0; i < 10 && GameController.characters.Select(c => c.hp).SequenceEqual(hp); i++) Play.Hit();
        Assert.Equal(new[] { true, true, false }, GameController.characters.Select((c, i) => c.hp == hp[i]));
    }
}
