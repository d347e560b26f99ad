/*
 * Awake loads the skills, sets full HP of 41, initiative 9 and the combat stats, keeps it off the
 * default front line, then calls Ini.
 */
using UnityEngine;

public class Joe : Character
{

    public Attack[] loadSkills;

    public void Awake()
    {

        fLoadSkills(loadSkills);

        maxhp = 41;
        hp = maxhp;
        initiative = 9;

        attack = 10;
        magicAttack = 8;
        magicDefense = 15;
        defense = 15;

        defaultFrontline = false;
    
        Ini();

    }

}
