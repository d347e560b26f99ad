/*
 * Applies PERFECTSHELTER to every ally except the acting character in one synchronous step, then
 * clears the target, ends the turn and destroys this object. Unlike the other targeted actions, it
 * uses no coroutine and no target wait.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerfectShelter : Attack
{
    public override void Awake()
    {
        this.name = "Perfect Shelter";
        this.uses = 1;
        this.baseDamage = 0;
        this.isMagic = true;
        this.hits = 1;
        this.area = Area.ALLFIELD;
        this.frontLine = Area.ALLFIELD;
        this.effect = Effect.BUFFONLY;
        this.buff = BuffEffect.POSITIVE;
        this.target = Target.ONEALLY;
        this.rest = Rest.ALL;
        this.action = Action.SUSTAIN;
    }

    public override void selected()
    {
        this.hitCounter = this.hits;
        this.gameObject.SetActive(true);
        GameController.blocked = true;
        Character[] allies = GameController.getAllies();
        for (int i = 0; i < allies.Length; i++)
        {
            // Compared by reference with GameController.attacker, so the caster is skipped.
            if (allies[i] != GameController.attacker)
                GameController.giveBuff(allies[i], Buff.PERFECTSHELTER);
        }
        GameController.target = null;
        GameController.endTurn();
        this.gameObject.SetActive(false);
        Destroy(this.gameObject);
    }

    public override void Update() {}
}
