/*
 * Awake loads the skills, sets full HP of 34 and magicAttack 13, keeps it off the default front
 * line, then calls Ini.
 */
using UnityEngine;

public class Jondalar : Character
{

    public Attack[] loadSkills;

    public void Awake()
    {

        fLoadSkills(loadSkills);

        maxhp = 34;
        hp = maxhp;
        initiative = 1;

        attack = 0;
        magicAttack = 13;
        magicDefense = 16;
        defense = 10;

        defaultFrontline = false;


        Ini();


    }

}
