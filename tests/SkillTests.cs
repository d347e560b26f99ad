using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SkillTests
{
    /// <summary>
    /// The divisor is 20.0 so the division is done in floating point before Math.Ceiling rounds up.
    /// For example, base 11, d 10 and a 12 give 11 * 23 / 20 = 12.65, which rounds up to 13.
    /// </summary>
    static int Damage(int baseDamage, int d, int a) => (int)Math.Ceiling(baseDamage * (21 - (d - a)) / 20.0);

    [Fact]
    public void CureWoundsAndLayOnHandsHealTheClickedAlly()
    {
        Play.Start("Forest");
        Play.Sturdy();
        var jondalar = Play.Hero<Jondalar>();
        var rhia = Play.TurnOf<Rhia>();
        jondalar.changeHP(-100);
        int hp = jondalar.hp;
        Play.Do("skill 2", "ally 3");
        Assert.Equal(hp + 15 + rhia.magicAttack, jondalar.hp);

        var brodjoc = Play.TurnOf<Brodjoc>();
        jondalar.changeHP(-100);
        hp = jondalar.hp;
        Play.Do("skill 3", "ally 3");
        Assert.Equal(hp + 10 + brodjoc.magicAttack, jondalar.hp);
    }

    [Fact]
    public void SecondWindHealsTheCasterAndTheTurnGoesOn()
    {
        Play.Party(8, 1, 4);
        var isodoro = Play.TurnOf<Isodoro>();
        isodoro.changeHP(-20);
        Play.Do("skill 3");
        Assert.Equal(isodoro.maxhp - 8, isodoro.hp);
        Assert.Same(isodoro, Play.Turn);
        Assert.Equal(3, Example.SkillButtons().Count);
    }

    [Fact]
    public void ShieldOfFaithHasOneHolderAndTollTheDeadBreaksTheVow()
    {
        Play.Party(0, 4, 6);
        Play.Sturdy();
        var rhia = Play.TurnOf<Rhia>();
        Play.Do("skill 3", "ally 1");
        Assert.Equal(new[] { 1, 0, 0 }, GameController.characters.Select(c => c.hasBuff(Attack.Buff.SHIELDOFFAITH)));
        Play.TurnOf<Rhia>();
        Play.Do("skill 3", "ally 3");
        // Casting the shield again moves it, so the earlier holder goes back to 0.
        Assert.Equal(new[] { 0, 0, 1 }, GameController.characters.Select(c => c.hasBuff(Attack.Buff.SHIELDOFFAITH)));

        Assert.Equal(1, rhia.hasBuff(Attack.Buff.VOWOFPACIFISM));
        Play.TurnOf<Rhia>();
        Play.Hit();
        Assert.Equal(0, rhia.hasBuff(Attack.Buff.VOWOFPACIFISM));
    }

    [Fact]
    public void BardicInspirationIsSpentByTheNextHitAndHasteAddsOne()
    {
        Play.Party(0, 4, 6);
        Play.Sturdy();
        var aredhel = Play.Hero<Aredhel>();
        Play.TurnOf<Honoka>();
        Play.Do("skill 2", "ally 1");
        Play.TurnOf<Aredhel>();
        Play.Do("skill 2", "ally 1");
        Assert.Equal(1, aredhel.hasBuff(Attack.Buff.HASTE));

        Play.TurnOf<Aredhel>();
        var minotaur = GameController.enemies[0];
        int hp = minotaur.hp;
        Play.Do("skill 1", "enemy 1");
        // The +2 on the attack value is the bardic inspiration bonus.
        Assert.Equal(hp - Damage(11, 10, aredhel.magicAttack + 2), minotaur.hp);
        Assert.Equal(0, aredhel.hasBuff(Attack.Buff.BARDICINSPIRATION));
        Play.Do("enemy 1");
        // The second hit uses the plain magicAttack, because the first hit already spent the
        // inspiration bonus.
        Assert.Equal(hp - Damage(11, 10, aredhel.magicAttack + 2) - Damage(11, 10, aredhel.magicAttack), minotaur.hp);
        Assert.NotSame(aredhel, Play.Turn);
    }

    [Fact]
    public void MirrorImageStaysInTheTurnAndPerfectShelterCoversTheOthers()
    {
        Play.Party(0, 10, 4);
        Play.Sturdy();
        var aredhel = Play.TurnOf<Aredhel>();
        Play.Do("skill 3");
        Assert.Equal(3, aredhel.hasBuff(Attack.Buff.MIRRORIMAGE));
        Assert.Same(aredhel, Play.Turn);

        var suxiris = Play.TurnOf<Suxiris>();
        Play.Do("skill 4");
        Assert.Equal(new[] { 1, 0, 1 }, GameController.characters.Select(c => c.hasBuff(Attack.Buff.PERFECTSHELTER)));
        Assert.NotSame(suxiris, Play.Turn);
    }

    [Fact]
    public void IceKnifeSplashesEveryMinotaur()
    {
        Play.Start("Forest");
        Play.Sturdy();
        var jondalar = Play.TurnOf<Jondalar>();
        var hp = GameController.enemies.Select(e => e.hp).ToArray();
        Play.Do("skill 3", "enemy 1");
        int hit = Damage(10, 10, jondalar.magicAttack), splash = Damage(4, 10, jondalar.magicAttack);
        // The clicked minotaur takes both the direct hit and the splash, while the others take
        // only the splash.
        Assert.Equal(new[] { hp[0] - hit - splash, hp[1] - splash, hp[2] - splash }, GameController.enemies.Select(e => e.hp));
    }

    [Fact]
    public void SeductionWithdrawsTheTargetFromTheBattle()
    {
        Play.Party(6, 1, 4);
        Play.TurnOf<Honoka>();
        var minotaur = GameController.enemies[1];
        Play.Do("skill 3", "enemy 2");
        Assert.Equal(1, minotaur.hasBuff(Attack.Buff.DEAD));
        Assert.False(minotaur.GetComponent<BoxCollider2D>().enabled);
        Assert.True(minotaur.GetComponent<SpriteRenderer>().color.a < 1);

        GameController.target = GameController.enemies[0];
        // Here retirar returns false for enemy 0, and that enemy is not marked DEAD.
        Assert.False(GameController.retirar(0, null));
        Assert.Equal(0, GameController.enemies[0].hasBuff(Attack.Buff.DEAD));
        // GameController.target is static, so it is cleared here to keep later tests from seeing
        // this value.
        GameController.target = null;
    }
}
