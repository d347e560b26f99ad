/*
 * Magic attack dealing 11 per hit to one clicked enemy. The coroutine waits on
 * GameController.target, calls atacar, and after each hit removes VOWOFPACIFISM from the attacker.
 * It ends the turn and destroys its object once the hits run out or no enemies remain.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TollTheDead : Attack {

    public override void Awake()
    {
        name = "Toll The Dead";
        uses = -1;
        baseDamage = 11;
        isMagic = true;
        hits = 1;
        area = Area.ALLFIELD;
        frontLine = Area.ALLFIELD;
        effect = Effect.ATTACK;
        buff = BuffEffect.NEUTRAL;
        target = Target.ONEENEMY;
        rest = Rest.IRRELEVANT;
        action = Action.NORMALACTION;
    }


    public override void selected()
    {
        hitCounter = hits;
        gameObject.SetActive(true);
        GameController.blocked = true;
        StartCoroutine("selectedTollTheDead");
    }

    IEnumerator selectedTollTheDead()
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

            // Runs after atacar, so the attack is resolved before the vow is removed; Rhia's Awake
            // gives it one VOWOFPACIFISM stack to start with.
            GameController.removeBuff(GameController.attacker, Buff.VOWOFPACIFISM);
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
