/*
 * Awake loads the skills, sets hp to maxhp 51 and a pool of 30, marks it as front line by default,
 * and finishes with Ini.
 */
using UnityEngine;

public class Brodjoc : Character
{

    public Attack[] loadSkills;

    public void Awake()
    {

        fLoadSkills(loadSkills);

        maxhp = 51;
        hp = maxhp;
        pool = 30;
        initiative = 0;

        attack = 8;
        magicAttack = 5;
        magicDefense = 13;
        defense = 19;

        defaultFrontline = true;


        Ini();


    }


}
