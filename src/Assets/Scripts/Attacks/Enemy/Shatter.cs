/*
 * Magic enemy attack with three uses, marked with Target.ENEMYROW. Each hit still waits for a
 * single creature in GameController.target and calls atacar with a flat 15. The coroutine then
 * ends the turn and destroys the skill's object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Shatter : Attack {

    public override void Awake()
    {
        name = "Shatter";
        uses = 3;
        baseDamage = 15;
        isMagic = true;
        hits = 1;
        area = Area.ALLFIELD;
        frontLine = Area.ALLFIELD;
        effect = Effect.ATTACK;
        buff = BuffEffect.NEUTRAL;
        target = Target.ENEMYROW;
        rest = Rest.LONGREST;
        action = Action.NORMALACTION;

    }


    public override void selected()
    {
        hitCounter = hits;
        gameObject.SetActive(true);
        GameController.blocked = true;
        StartCoroutine("selectedShatter");
    }

    IEnumerator selectedShatter()
    {
        // enemiesAlive() is checked before every hit, so when no enemies remain the coroutine goes
        // straight to endTurn without waiting for a target.
        while (hitCounter > 0 && GameController.enemiesAlive())
        {
            GameController.searchingTarget = true;
            while (GameController.target == null)
            {
                yield return null;
            }

            GameController.searchingTarget = false;
            GameController.atacar(baseDamage, this);

            hitCounter--;
            GameController.target = null;
        }

        GameController.endTurn();
        gameObject.SetActive(false);
        Destroy(gameObject);
    }


    public override void Update()
    {
    }
}
