/*
 * Enemy attack that waits for a target through GameController's shared searchingTarget and target
 * fields, then calls atacar once per hit. Its damage rises against wounded targets. After the loop
 * it ends the turn and destroys its own game object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Punishment : Attack {

    public override void Awake()
    {
        name = "Punishment";
        uses = 5;
        baseDamage = 10;
        isMagic = false;
        hits = 1;
        area = Area.FRONTLINE;
        frontLine = Area.FRONTLINE;
        effect = Effect.ATTACK;
        buff = BuffEffect.NEUTRAL;
        target = Target.ONEENEMY;
        rest = Rest.LONGREST;
        action = Action.EXTRAACTION;

    }


    public override void selected()
    {
        hitCounter = hits;
        gameObject.SetActive(true);
        GameController.blocked = true;
        StartCoroutine("selectedPunishment");
    }

    IEnumerator selectedPunishment()
    {
        while (hitCounter > 0 && GameController.enemiesAlive())
        {
            GameController.searchingTarget = true;
            while (GameController.target == null)
            {
                yield return null;
            }

            GameController.searchingTarget = false;
            // Targets at or below half their max HP take 4 extra. With maxhp 31, maxhp / 2 is 15
            // by integer division, so a target at hp 15 takes 14 and one at hp 16 takes 10.
            GameController.atacar(baseDamage + ((GameController.target.hp <= GameController.target.maxhp / 2) ? 4 : 0), this);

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
