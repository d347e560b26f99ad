/*
 * Moves the acting character out of the front line: selected() calls changeLine only when
 * isFrontline() reports true, and does nothing otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class Disengage : Attack
{
    public override void Awake()
    {
        this.name = "Disengage";
        this.uses = -1;
        this.baseDamage = 0;
        this.isMagic = false;
        this.hits = 0;
        this.area = Area.ALLFIELD;
        this.frontLine = Area.FRONTLINE;
        this.effect = Effect.BUFFONLY;
        this.buff = BuffEffect.POSITIVE;
        this.target = Target.SELF;
        this.rest = Rest.IRRELEVANT;
        this.action = Action.NORMALACTION;
            }

    public override void selected()
    {
        // Unlike the targeting attacks, this path neither blocks the controller nor ends the turn.
        if (GameController.isFrontline())
        {
            GameController.changeLine();
        }
    }        

    public override void Update() {}
}
