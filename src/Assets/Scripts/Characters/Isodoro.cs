/*
 * Awake loads the skills, sets full HP of 58 and the combat stats, marks it as front line by
 * default, then calls Ini.
 */
using UnityEngine;

public class Isodoro : Character
{

    public Attack[] loadSkills;

    public void Awake()
    {

        fLoadSkills(loadSkills);

        maxhp = 58;
        hp = maxhp;
        initiative = 1;

        attack = 8;
        magicAttack = 0;
        magicDefense = 12;
        defense = 20;

        defaultFrontline = true;


        Ini();

    }

}
