/*
 * Runs a ranged two-hit arrow attack that gains extra hits in the opening round. selected() adds
 * one hit for HASTE and one more when getRound() is 0, then starts a coroutine that waits for each
 * target, attacks and clears it, ending the turn and destroying this object afterwards.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DefaultJoe : Attack
{
    public override void Awake()
    {
        this.name = "Arrow Shot";
        this.uses = -1;
        this.baseDamage = 10;
        this.isMagic = false;
        this.hits = 2;
        this.area = Area.ALLFIELD;
        this.frontLine = Area.ALLFIELD;
        this.effect = Effect.ATTACK;
        this.buff = BuffEffect.NEUTRAL;
        this.target = Target.ONEENEMY;
        this.rest = Rest.IRRELEVANT;
        this.action = Action.NORMALACTION;
    }

    public override void selected()
    {
        this.hitCounter = this.hits;
        if (GameController.attacker.hasBuff(Buff.HASTE) > 0)
            this.hitCounter++;
        if (GameController.getRound() == 0)
            this.hitCounter++;
        this.gameObject.SetActive(true);
        GameController.blocked = true;
        StartCoroutine("selectedDefaultJoe");            
    }

    IEnumerator selectedDefaultJoe()
    {
        while (this.hitCounter > 0 && GameController.enemiesAlive())
        {
            GameController.searchingTarget = true;
            while (GameController.target == null)
            {
                yield return null;
            }
            GameController.searchingTarget = false;
            // The +2 needs round 0 and hitCounter equal to hits. Example in round 0 without HASTE:
            // the counter starts at 3, so the damage runs 10, 12, 10.
            GameController.atacar(this.baseDamage + ((GameController.getRound() == 0 && this.hitCounter == this.hits) ? 2 : 0), this);
            this.hitCounter--;
            GameController.target = null;
        }
        GameController.endTurn();
        this.gameObject.SetActive(false);
        Destroy(this.gameObject);
    }

    public override void Update() {}
}
