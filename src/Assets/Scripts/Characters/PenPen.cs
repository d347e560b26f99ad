/*
 * Awake loads the skills, sets full HP of 31, initiative 3 and the combat stats, keeps it off the
 * default front line, then calls Ini.
 */
using UnityEngine;

public class PenPen : Character
{

    public Attack[] loadSkills;

    public void Awake()
    {

        fLoadSkills(loadSkills);

        maxhp = 31;
        hp = maxhp;
        initiative = 3;

        attack = 3;
        magicAttack = 7;
        magicDefense = 15;
        defense = 14;

        defaultFrontline = false;


        Ini();

    }
}
