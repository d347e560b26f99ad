/*
 * Awake loads the skills, sets full HP of 60 and the combat stats, marks it as front line by
 * default, then calls Ini.
 */
using UnityEngine;

public class Suxiris : Character
{

    public Attack[] loadSkills;

    public void Awake()
    {

        fLoadSkills(loadSkills);

        maxhp = 60;
        hp = maxhp;
        initiative = 1;

        attack = 7;
        magicAttack = 5;
        magicDefense = 15;
        defense = 17;

        defaultFrontline = true;


        Ini();

    }
}
