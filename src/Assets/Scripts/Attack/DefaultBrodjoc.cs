/*
 * Runs a three-hit melee attack with a per-hit bonus. selected() sets hitCounter to 3, or 4 with
 * HASTE on the attacker, blocks the controller and starts the coroutine that waits for each
 * target, attacks and clears it, before ending the turn and destroying this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DefaultBrodjoc : Attack
{
    public override void Awake()
    {
        this.name = "Rapier Blow";
        this.uses = -1;
        this.baseDamage = 9;
        this.isMagic = false;
        this.hits = 3;
        this.area = Area.FRONTLINE;
        this.frontLine = Area.FRONTLINE;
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
        this.gameObject.SetActive(true);
        GameController.blocked = true;
        StartCoroutine("selectedDefaultBrodjoc");   
    }

    IEnumerator selectedDefaultBrodjoc()
    {
        while (this.hitCounter > 0 && GameController.enemiesAlive())
        {
            GameController.searchingTarget = true;
            while (GameController.target == null)
            {
                yield return null;
            }
            GameController.searchingTarget = false;
            // Inside the loop hitCounter is always above zero, so the +4 applies to every hit: 9 +
            // 4 = 13 damage each time, for example 52 in total across four hits with HASTE.
            GameController.atacar(this.baseDamage + ((this.hitCounter != 0) ? 4 : 0), this);
            this.hitCounter--;
            GameController.target = null;
        }
        GameController.endTurn();
        this.gameObject.SetActive(false);
        Destroy(this.gameObject);
    }

    public override void Update() {}
}
