/*
 * Enemy self-buff with two uses: selecting it applies Buff.RAGE to GameController.attacker at
 * once, with no target search or coroutine, and this class makes no endTurn call.
 */
using UnityEngine;

public class Rage : Attack {

    public override void Awake()
    {
        name = "Rage";
        uses = 2;
        baseDamage = 0;
        isMagic = false;
        hits = 1;
        area = Area.ALLFIELD;
        frontLine = Area.ALLFIELD;
        effect = Effect.BUFFONLY;
        buff = BuffEffect.POSITIVE;
        target = Target.SELF;
        rest = Rest.LONGREST;
        action = Action.EXTRAACTION;

    }


    public override void selected()
    {
        GameController.giveBuff(GameController.attacker, Buff.RAGE);

    }

    public override void Update()
    {
    }
}
