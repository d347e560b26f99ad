/*
 * For each hit, the skill raises GameController.searchingTarget and yields one frame at a time
 * until a click fills GameController.target. It then hands baseProbability and itself to
 * GameController.retirar. The controller stays blocked while this runs. When the hits are spent or
 * enemiesAlive() turns false, it ends the turn and destroys its own object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Seduction : Attack {

    int baseProbability;

    public override void Awake()
    {
        name = "Seduction";
        uses = -1;
        baseDamage = 0;
        isMagic = false;
        hits = 1;
        area = Area.ALLFIELD;
        frontLine = Area.ALLFIELD;
        effect = Effect.ATTACK;
        buff = BuffEffect.NEUTRAL;
        target = Target.ONEENEMY;
        rest = Rest.IRRELEVANT;
        action = Action.NORMALACTION;

        // Twice the 50 set by Persuasion, whose flow this skill otherwise shares.
        baseProbability = 100;
    }


    public override void selected()
    {
        hitCounter = hits;
        gameObject.SetActive(true);
        GameController.blocked = true;
        StartCoroutine("selectedSeduction");
    }

    IEnumerator selectedSeduction()
    {
        while (hitCounter > 0 && GameController.enemiesAlive())
        {
            GameController.searchingTarget = true;
            while (GameController.target == null)
            {
                yield return null;
            }

            GameController.searchingTarget = false;
            GameController.retirar(baseProbability, this);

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
