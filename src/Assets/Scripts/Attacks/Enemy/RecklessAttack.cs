/*
 * Toggle skill with uses set to -1 whose selection immediately gives GameController.attacker the
 * RECKLESSATTACK buff. Unlike the targeted skills, it starts no coroutine and does not end the
 * turn itself.
 */
using UnityEngine;

public class RecklessAttack : Attack {

    public override void Awake()
    {
        name = "Reckless Attack";
        uses = -1;
        baseDamage = 0;
        isMagic = false;
        hits = 1;
        area = Area.ALLFIELD;
        frontLine = Area.ALLFIELD;
        effect = Effect.BUFFONLY;
        buff = BuffEffect.POSITIVE;
        target = Target.SELF;
        rest = Rest.IRRELEVANT;
        action = Action.TOGGLE;

    }


    public override void selected()
    {
        GameController.giveBuff(GameController.attacker, Buff.RECKLESSATTACK);
        
    }

    public override void Update()
    {
    }
}
