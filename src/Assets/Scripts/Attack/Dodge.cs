/*
 * Self-only defensive action: selected() gives DODGE to GameController.attacker straight away,
 * with no target wait, blocking or turn end in this class.
 */
using UnityEngine;
using UnityEngine.UI;

public class Dodge : Attack
{
    public override void Awake()
    {
        this.name = "Dodge";
        this.uses = -1;
        this.baseDamage = 0;
        this.isMagic = false;
        this.hits = 1;
        this.area = Area.ALLFIELD;
        this.frontLine = Area.ALLFIELD;
        this.effect = Effect.BUFFONLY;
        this.buff = BuffEffect.POSITIVE;
        this.target = Target.SELF;
        this.rest = Rest.IRRELEVANT;
        this.action = Action.NORMALACTION;
    }

    public override void selected()
    {
        // Applied to the attacker itself; GameController.target is neither read nor changed.
        GameController.giveBuff(GameController.attacker, Buff.DODGE);
    }

    public override void Update() {}
}
