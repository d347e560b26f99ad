/*
 * Update sets GUARDIANANGEL to 1 when this character is the attacker and its target has the DEAD
 * buff. givenBuff blocks granting it again until the buff's count falls back to 0.
 */
using UnityEngine;

public class Ug : Character
{

    public Attack[] loadSkills;
    private bool givenBuff;

    public void Awake()
    {

        fLoadSkills(loadSkills);

        maxhp = 59;
        hp = maxhp;
        initiative = 1;
        givenBuff = false;

        attack = 13;
        magicAttack = 0;
        magicDefense = 10;
        defense = 15;

        defaultFrontline = true;


        Ini();

    }

    void Update()
    {
        base.Update();
        if ((!givenBuff)&&(GameController.attacker == this)&&(GameController.target != null)&&(GameController.target.hasBuff(Attack.Buff.DEAD)>0))
        {
            buffStatus[(int)Attack.Buff.GUARDIANANGEL] = 1;
            givenBuff = true;
        }

        // Re-arming only once the buff is used up stops it from being reset every frame while a
        // dead target stays selected.
        if (buffStatus[(int)Attack.Buff.GUARDIANANGEL]==0)
        {
            givenBuff = false;
        }
    }

}
