/*
 * Character with evasion 15 that gains one BLESSED and one HASTE stack after Ini. Its changeHP
 * adds a GUARD stack on every HP loss, and Update clears GUARD while it is the attacker.
 */
using UnityEngine;

public class Indigo : Character
{

    public Attack[] loadSkills;

    void Awake()
    {

        fLoadSkills(loadSkills);

        maxhp = 46;
        hp = maxhp;
        initiative = 5;
        evasion = 15;
        Ini();
        buffStatus[(int)Attack.Buff.BLESSED]++;
        buffStatus[(int)Attack.Buff.HASTE]++;

        attack = 9;
        magicAttack = 0;
        magicDefense = 11;
        defense = 14;

        defaultFrontline = false;

    }

    public override void changeHP(int delta)
    {
        int aux = hp;

        hp = hp + delta;

        if (hp<=0)
        {
            hp = 0;
            buffStatus[(int)Attack.Buff.DEAD] = 1;
        }

        if (hp > maxhp)
        {
            hp = maxhp;
        }

        // The comparison uses the clamped hp, so a 5-point hit at hp 3 still counts as a loss (3
        // to 0), while healing or a zero delta adds nothing.
        if (aux > hp)
        {
            buffStatus[(int)Attack.Buff.GUARD]++;
        }
    }

    void Update()
    {
        base.Update();
        if (GameController.attacker == this)
        {
            buffStatus[(int)Attack.Buff.GUARD] = 0;
        }
    }


}
