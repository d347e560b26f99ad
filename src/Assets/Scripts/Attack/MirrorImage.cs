/*
 * Self buff that calls giveBuff with MIRRORIMAGE on GameController.attacker three times in a row,
 * without a target wait, blocking or turn end.
 */
using UnityEngine;
using UnityEngine.UI;

public class MirrorImage : Attack
{
    public override void Awake()
    {
        this.name = "Mirror Image";
        this.uses = 3;
        this.baseDamage = 0;
        this.isMagic = true;
        this.hits = 1;
        this.area = Area.ALLFIELD;
        this.frontLine = Area.ALLFIELD;
        this.effect = Effect.BUFFONLY;
        this.buff = BuffEffect.POSITIVE;
        this.target = Target.SELF;
        this.rest = Rest.LONGREST;
        this.action = Action.NORMALACTION;
    }

    public override void selected()
    {
        // Three separate calls; how repeated MIRRORIMAGE applications combine is decided inside
        // giveBuff.
        GameController.giveBuff(GameController.attacker, Buff.MIRRORIMAGE);
        GameController.giveBuff(GameController.attacker, Buff.MIRRORIMAGE);
        GameController.giveBuff(GameController.attacker, Buff.MIRRORIMAGE);
    }

    public override void Update() {}
}
