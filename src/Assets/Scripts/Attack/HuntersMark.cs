/*
 * Marks one chosen enemy with HUNTERSMARK without dealing damage. selected() blocks the controller
 * and starts a coroutine that waits frame by frame for GameController.target, applies the buff,
 * clears the target, and then ends the turn and destroys this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HuntersMark : Attack
{
    public override void Awake()
    {
        this.name = "Hunter's Mark";
        this.uses = 3;
        this.baseDamage = 0;
        this.isMagic = true;
        this.hits = 1;
        this.area = Area.ALLFIELD;
        this.frontLine = Area.ALLFIELD;
        this.effect = Effect.BUFFONLY;
        this.buff = BuffEffect.NEGATIVE;
        this.target = Target.ONEENEMY;
        this.rest = Rest.LONGREST;
        this.action = Action.EXTRAACTION;
    }

    public override void selected()
    {
        this.hitCounter = this.hits;
        this.gameObject.SetActive(true);
        GameController.blocked = true;
        StartCoroutine("selectedHuntersMark");            
    }

    IEnumerator selectedHuntersMark()
    {
        while (this.hitCounter > 0 && GameController.enemiesAlive())
        {
            GameController.searchingTarget = true;
            // Yields once per frame; the coroutine stays suspended, and the controller stays
            // blocked, until other code assigns a target.
            while (GameController.target == null)
            {
                yield return null;
            }
            GameController.searchingTarget = false;
            // Only giveBuff runs here; there is no atacar call, so baseDamage 0 never comes into
            // play.
            GameController.giveBuff(GameController.target, Buff.HUNTERSMARK);
            this.hitCounter--;
            GameController.target = null;
        }
        GameController.endTurn();
        this.gameObject.SetActive(false);
        Destroy(this.gameObject);
    }

    public override void Update() {}
}
