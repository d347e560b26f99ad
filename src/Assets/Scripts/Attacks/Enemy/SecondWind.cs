/*
 * Single-use magic healing skill: selecting it calls GameController.curar with baseDamage 12 and
 * itself, with no target search. Which creature receives the heal is decided inside curar.
 */
using UnityEngine;

public class SecondWind : Attack {

    public override void Awake()
    {
        name = "Second Wind";
        uses = 1;
        baseDamage = 12;
        isMagic = true;
        hits = 1;
        area = Area.ALLFIELD;
        frontLine = Area.ALLFIELD;
        effect = Effect.HEALING;
        buff = BuffEffect.NEUTRAL;
        target = Target.SELF;
        rest = Rest.LONGREST;
        action = Action.EXTRAACTION;

    }


    public override void selected()
    {
        GameController.curar(baseDamage, this);
        
    }

    public override void Update()
    {
    }
}
