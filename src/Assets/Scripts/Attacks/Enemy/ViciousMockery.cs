/*
 * Magic attack for 7 damage that also applies a debuff: each hit waits for a clicked target, calls
 * atacar, then gives VICIOUSMOCKERY to that same target. After the hit loop it calls endTurn and
 * destroys its object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ViciousMockery : Attack {

    public override void Awake()
    {
        name = "Vicious Mockery";
        uses = -1;
        baseDamage = 7;
        isMagic = true;
        hits = 1;
        area = Area.ALLFIELD;
        frontLine = Area.ALLFIELD;
        effect = Effect.ATTACK;
        buff = BuffEffect.NEGATIVE;
        target = Target.ONEENEMY;
        rest = Rest.IRRELEVANT;
        action = Action.NORMALACTION;

    }


    public override void selected()
    {
        hitCounter = hits;
        gameObject.SetActive(true);
        GameController.blocked = true;
        StartCoroutine("selectedViciousMockery");
    }

    IEnumerator selectedViciousMockery()
    {
        while (hitCounter > 0 && GameController.enemiesAlive())
        {
            GameController.searchingTarget = true;
            while (GameController.target == null)
            {
                yield return null;
            }

            GameController.searchingTarget = false;
            GameController.atacar(baseDamage, this);
            // Reads GameController.target, so it must come before the target is reset to null
            // below; it is called without checking what atacar did.
            GameController.giveBuff(GameController.target, Buff.VICIOUSMOCKERY);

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
