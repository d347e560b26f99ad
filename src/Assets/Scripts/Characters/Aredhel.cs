/*
 * Awake loads the skills, then sets full HP of 28 and the combat stats, marks it as not front line
 * by default, and calls Ini last.
 */
using UnityEngine;

public class Aredhel : Character
{

    public Attack[] loadSkills;

    public void Awake()
    {

        fLoadSkills(loadSkills);

        maxhp = 28;
        hp = maxhp;
        initiative = 1;

        attack = 0;
        magicAttack = 8;
        magicDefense = 16;
        defense = 13;

        defaultFrontline = false;

        Ini();

    }
}
