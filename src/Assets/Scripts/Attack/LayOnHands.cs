/*
 * Heals one chosen ally for 10 through GameController.curar. selected() blocks the controller and
 * starts a coroutine that waits each frame for GameController.target, heals once, clears the
 * target, then ends the turn and destroys this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LayOnHands : Attack
{
    private bool waiting;

    public override void Awake()
    {
        this.name = "Lay On Hands";
        this.uses = 3;
        this.baseDamage = 10;
        this.isMagic = true;
        this.hits = 1;
        this.area = Area.LAYONHANDS;
        this.frontLine = Area.ALLFIELD;
        this.effect = Effect.HEALING;
        this.buff = BuffEffect.NEUTRAL;
        this.target = Target.ONEALLY;
        this.rest = Rest.LONGREST;
        this.action = Action.NORMALACTION;
        this.waiting = false;
    }

    public override void selected()
    {
        this.hitCounter = this.hits;
        this.gameObject.SetActive(true);
        GameController.blocked = true;
        StartCoroutine("selectedLayOnHands");            
    }

    IEnumerator selectedLayOnHands()
    {
        // A living enemy is required to enter the loop, so with no enemies left the heal is
        // skipped and the turn ends.
        while (this.hitCounter > 0 && GameController.enemiesAlive())
        {
            GameController.searchingTarget = true;
            while (GameController.target == null)
            {
                yield return null;
            }
            GameController.searchingTarget = false;
            GameController.curar(this.baseDamage, this);
            this.hitCounter--;
            // Cleared after curar, so the next wait starts again from null.
            GameController.target = null;
        }
        GameController.endTurn();
        this.gameObject.SetActive(false);
        Destroy(this.gameObject);
    }

    public override void Update() {}
}
