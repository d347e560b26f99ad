/*
 * Toggle skill that finishes entirely inside selected(). When GameController.isFrontline() is
 * false, the attacker gains both IGNORED and CANTCURE. In every case the target is cleared, the
 * turn ends and the object is destroyed.
 */
using UnityEngine;

public class Sniper : Attack {

    public override void Awake()
    {
        name = "Sniper";
        uses = -1;
        baseDamage = 0;
        isMagic = false;
        hits = 1;
        area = Area.ALLFIELD;
        frontLine = Area.BACKLINE;
        effect = Effect.BUFFONLY;
        buff = BuffEffect.POSITIVE;
        target = Target.SELF;
        rest = Rest.IRRELEVANT;
        action = Action.TOGGLE;

    }


    public override void selected()
    {
        hitCounter = hits;
        gameObject.SetActive(true);
        GameController.blocked = true;

        if (!GameController.isFrontline())
        {
            GameController.giveBuff(GameController.attacker, Buff.IGNORED);
            GameController.giveBuff(GameController.attacker, Buff.CANTCURE);
        }

        // Clearing here leaves no stale target behind for whatever acts next.
        GameController.target = null;
        GameController.endTurn();
        gameObject.SetActive(false);
        Destroy(gameObject);
    }

    public override void Update()
    {
    }
}
