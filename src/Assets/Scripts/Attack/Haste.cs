/*
 * Grants HASTE to one chosen ally. selected() blocks the controller and starts a coroutine that
 * waits for GameController.target, applies the buff once, clears the target, then ends the turn
 * and destroys this object. The Default attacks check the attacker for HASTE and add one hit to
 * their count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Haste : Attack
{
    public override void Awake()
    {
        this.name = "Haste";
        this.uses = 1;
        this.baseDamage = 0;
        this.isMagic = true;
        this.hits = 1;
        this.area = Area.ALLFIELD;
        this.frontLine = Area.ALLFIELD;
        this.effect = Effect.BUFFONLY;
        this.buff = BuffEffect.POSITIVE;
        this.target = Target.ONEALLY;
        this.rest = Rest.ALL;
        this.action = Action.NORMALACTION;
    }

    public override void selected()
    {
        this.hitCounter = this.hits;
        this.gameObject.SetActive(true);
        GameController.blocked = true;
        StartCoroutine("selectedHaste");            
    }

    IEnumerator selectedHaste()
    {
        // A living enemy is still required, so with none alive no buff is given.
        while (this.hitCounter > 0 && GameController.enemiesAlive())
        {
            GameController.searchingTarget = true;
            while (GameController.target == null)
            {
                yield return null;
            }
            GameController.searchingTarget = false;
            GameController.giveBuff(GameController.target, Buff.HASTE);
            this.hitCounter--;
            GameController.target = null;
        }
        GameController.endTurn();
        this.gameObject.SetActive(false);
        Destroy(this.gameObject);
    }

    public override void Update() {}
}
