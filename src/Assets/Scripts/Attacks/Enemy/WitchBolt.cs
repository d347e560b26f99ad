/*
 * Sustained magic attack with two uses that deals 20 to a clicked enemy and then gives that target
 * the WITCHBOLT buff. It follows the shared wait-for-target coroutine pattern, then ends the turn
 * and destroys its game object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WitchBolt : Attack {

    public override void Awake()
    {
        name = "Witch Bolt";
        uses = 2;
        baseDamage = 20;
        isMagic = true;
        hits = 1;
        area = Area.ALLFIELD;
        frontLine = Area.ALLFIELD;
        effect = Effect.ATTACK;
        buff = BuffEffect.NEUTRAL;
        target = Target.ONEENEMY;
        rest = Rest.ALL;
        action = Action.SUSTAIN;

    }


    public override void selected()
    {
        hitCounter = hits;
        gameObject.SetActive(true);
        GameController.blocked = true;
        StartCoroutine("selectedWitchBolt");
    }

    IEnumerator selectedWitchBolt()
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

            hitCounter--;
            // hitCounter has already been decremented, but the target is still set. This step must
            // stay ahead of the null reset, or giveBuff would receive null.
            GameController.giveBuff(GameController.target, Buff.WITCHBOLT);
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
