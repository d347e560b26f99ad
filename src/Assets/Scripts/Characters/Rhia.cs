/*
 * Awake loads the skills and stats, then after Ini adds one VOWOFPACIFISM stack to buffStatus;
 * TollTheDead removes that buff from its attacker after each hit.
 */
using UnityEngine;

public class Rhia : Character
{

    private bool vowOfPacifism;
    public Attack[] loadSkills;

    public void Awake()
    {

        fLoadSkills(loadSkills);

        vowOfPacifism = true;

        maxhp = 31;
        hp = maxhp;
        initiative = 1;
        attack = 2;
        magicAttack = 7;
        magicDefense = 15;
        defense = 16;

        defaultFrontline = true;


        Ini();
        buffStatus[(int)Attack.Buff.VOWOFPACIFISM]++;


    }

}
