/*
 * Runs a two-hit melee sword attack that also marks its target. selected() sets hitCounter to
 * hits, plus one with HASTE, and starts a coroutine that waits for each GameController.target,
 * applies ISODOROMARK on one pass, deals 10 through atacar and clears the target, then ends the
 * turn and destroys this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DefaultIsodoro : Attack
{
    public override void Awake()
    {
        this.name = "Sword Attack";
        this.uses = -1;
        this.baseDamage = 10;
        this.isMagic = false;
        this.hits = 2;
        this.area = Area.FRONTLINE;
        this.frontLine = Area.FRONTLINE;
        this.effect = Effect.ATTACK;
        this.buff = BuffEffect.POSITIVE;
        this.target = Target.ONEENEMY;
        this.rest = Rest.IRRELEVANT;
        this.action = Action.NORMALACTION;
    }

    public override void selected()
    {
        this.hitCounter = this.hits;
        if (GameController.attacker.hasBuff(Buff.HASTE) > 0)
            this.hitCounter++;
        this.gameObject.SetActive(true);
        GameController.blocked = true;
        StartCoroutine("selectedDefaultIsodoro");   
    }

    IEnumerator selectedDefaultIsodoro()
    {
        while (this.hitCounter > 0 && GameController.enemiesAlive())
        {
            GameController.searchingTarget = true;
            while (GameController.target == null)
            {
                yield return null;
            }
            GameController.searchingTarget = false;
            // The mark is given when hitCounter equals hits, before that pass's damage: normally
            // on the first hit, but on the second when HASTE raised the starting count to 3.
            if (this.hitCounter == this.hits)
            {
                GameController.giveBuff(GameController.target, Buff.ISODOROMARK);
            }
            GameController.atacar(this.baseDamage, this);
            this.hitCounter--;
            GameController.target = null;
        }
        GameController.endTurn();
        this.gameObject.SetActive(false);
        Destroy(this.gameObject);
    }

    public override void Update() {}
}
