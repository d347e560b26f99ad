/*
 * Casts an ice attack that hits one chosen enemy for 10 and then makes a 4-damage follow-up with
 * target set to ALLENEMIES. selected() blocks the controller and starts a coroutine that waits for
 * GameController.target, makes both atacar calls, restores the target setting, clears the pick,
 * then ends the turn and destroys this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IceKnife : Attack
{
    public override void Awake()
    {
        this.name = "Ice Knife";
        this.uses = 4;
        this.baseDamage = 10;
        this.isMagic = true;
        this.hits = 1;
        this.area = Area.ALLFIELD;
        this.frontLine = Area.ALLFIELD;
        this.effect = Effect.ATTACK;
        this.buff = BuffEffect.NEUTRAL;
        this.target = Target.ONEENEMY;
        this.rest = Rest.JONDALARSPECIAL;
        this.action = Action.NORMALACTION;
    }

    public override void selected()
    {
        this.hitCounter = this.hits;
        this.gameObject.SetActive(true);
        GameController.blocked = true;
        StartCoroutine("selectedIceKnife");            
    }

    IEnumerator selectedIceKnife()
    {
        while (this.hitCounter > 0 && GameController.enemiesAlive())
        {
            GameController.searchingTarget = true;
            while (GameController.target == null)
            {
                yield return null;
            }
            GameController.searchingTarget = false;
            GameController.atacar(this.baseDamage, this);
            // target is switched only around the second atacar call and set back to ONEENEMY right
            // after it, so later reads see the single-target setting.
            this.target = Target.ALLENEMIES;
            GameController.atacar(4, this);
            this.target = Target.ONEENEMY;
            this.hitCounter--;
            GameController.target = null;
        }
        GameController.endTurn();
        this.gameObject.SetActive(false);
        Destroy(this.gameObject);
    }

    public override void Update() {}
}
