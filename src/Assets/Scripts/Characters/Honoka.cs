/*
 * Awake loads the skills, sets full HP of 39, initiative 4 and the combat stats, keeps it off the
 * default front line, then calls Ini.
 */
using UnityEngine;

public class Honoka : Character
{

    public Attack[] loadSkills;

    public void Awake()
    {

        fLoadSkills(loadSkills);

        maxhp = 39;
        hp = maxhp;
        initiative = 4;

        attack = 2;
        magicAttack = 8;
        magicDefense = 16;
        defense = 14;

        defaultFrontline = false;


        Ini();

    }
}
