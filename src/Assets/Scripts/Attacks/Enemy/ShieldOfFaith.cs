/*
 * Sustained buff skill that places the SHIELDOFFAITH buff on a clicked creature. Selection blocks
 * the controller and starts a coroutine that waits for GameController.target, strips the buff from
 * whichever creature getShieldOfFaith() reports, and gives it to the new target. It then ends the
 * turn and destroys this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShieldOfFaith : Attack {

    public override void Awake()
    {
        name = "Shield Of Faith";
        uses = 2;
        baseDamage = 0;
        isMagic = true;
        hits = 1;
        area = Area.ALLFIELD;
        frontLine = Area.ALLFIELD;
        effect = Effect.BUFFONLY;
        buff = BuffEffect.POSITIVE;
        target = Target.ONEALLY;
        rest = Rest.LONGREST;
        action = Action.SUSTAIN;

    }


    public override void selected()
    {
        hitCounter = hits;
        gameObject.SetActive(true);
        GameController.blocked = true;
        StartCoroutine("selectedShieldOfFaith");
    }

    IEnumerator selectedShieldOfFaith()
    {
        while (hitCounter > 0 && GameController.enemiesAlive())
        {
            GameController.searchingTarget = true;
            while (GameController.target == null)
            {
                yield return null;
            }

            GameController.searchingTarget = false;
            // The previous holder loses the buff before the new target gains it. If
            // getShieldOfFaith() returns null, only the give step runs. Picking the current holder
            // removes the buff and then adds it back.
            Creature aux = GameController.getShieldOfFaith();
            if (aux != null)
            {
                GameController.removeBuff(aux, Buff.SHIELDOFFAITH);
            }

            GameController.giveBuff(GameController.target, Buff.SHIELDOFFAITH);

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
