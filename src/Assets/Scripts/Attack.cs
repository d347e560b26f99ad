/*
 * Declares the shared shape of every combat action: enums that classify targets, rest recovery,
 * field area, effect kind, action type and buffs, plus the public fields each subclass fills in
 * during its Awake. Subclasses run their behaviour from selected(), reading these fields and
 * passing themselves to GameController calls.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class Attack : MonoBehaviour 
{
    public enum Target { SELF, ONEENEMY, ENEMYROW, ALLENEMIES, ONEALLY, ALLYROW, ALLALLIES }
    public enum Rest { SHORTREST, LONGREST, JONDALARSPECIAL, ALL, IRRELEVANT }
    public enum Area { FRONTLINE, BACKLINE, ALLFIELD, LAYONHANDS }
    public enum Effect { HEALING, ATTACK, BUFFONLY }
    public enum BuffEffect { POSITIVE, NEGATIVE, NEUTRAL }
    public enum Action { TOGGLE, NORMALACTION, EXTRAACTION, SUSTAIN }
    public enum Buff
    {
        DEAD,
        INVINCIBILITY,
        IGNORED,
        HPUP, HPDOWN,
        ATTACKUP, ATTACKDOWN,
        MAGICATTACKUP, MAGICATTACKDOWN,
        DEFENSEUP, DEFENSEDOWN,
        MAGICDEFENSEUP, MAGICDEFENSEDOWN,
        EVASIONUP, EVASIONDOWN,
        PRECISIONUP, PRECISIONDOWN,
        EXTRAMOVEMENT,
        EXTRAATTACK,
        NOOPORTUNITYATTACK,
        SNEAKATTACK,
        SHORTRESTEXTRAHEAL,
        CANTCURE,
        HASTE,
        HUNTERSMARK,
        DIVINESMITE,
        PERFECTSHELTER,
        BARDICINSPIRATION,
        SNIPER,
        ISODOROMARK,
        PUNISHMENT,
        MIRRORIMAGE,
        RAGE,
        RECKLESSATTACK,
        SHIELDOFFAITH,
        WITCHBOLT,
        VICIOUSMOCKERY,
        VOWOFPACIFISM,
        DODGE,
        BLESSED,
        GUARD,
        GUARDIANANGEL
    }
    public bool isMagic, extra;
    public string name;
    public int uses, baseDamage, hits;
    public Area area, frontLine;
    public Target target;
    public Rest rest;
    public Action action;
    public Effect effect;
    public BuffEffect buff;
    /// <summary>
    /// Counts the hits left in the current selection; subclasses set it from hits in selected() and
    /// decrement it once per resolved hit.
    /// </summary>
    protected int hitCounter;

    /// <summary>
    /// Awake and Update are Unity messages; making them abstract forces every subclass to declare
    /// both, even with empty bodies.
    /// </summary>
    public abstract void Awake();
    public abstract void selected();
    public abstract void Update();
}
