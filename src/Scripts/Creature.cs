/*
 * Holds a combat unit's stats, buff counters and skills, and plays its hit blink and death fade.
 * Buffs are counters indexed by the Attack.Buff enum. changeHP clamps HP and sets the DEAD counter
 * to 1 at zero. Update then notices that counter once, disables the collider and starts the fade.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Creature : MonoBehaviour{
	public Attack[] skills;
	public int maxhp, hp, attack, magicAttack, defense, magicDefense,evasion,initiative;
	public bool defaultFrontline;
	float alpha = 1f;
	bool deathAnimation;

	public bool[] hunters=new bool[3];
	/// <summary>
	/// One counter per Attack.Buff value, sized from the enum so every buff has a slot; a count
	/// above zero means the buff is active.
	/// </summary>
	protected int[] buffStatus=new int[System.Enum.GetValues(typeof(Attack.Buff)).Length];

	//buffs list

	/*0-muerte
	*/

	//attack calculated with attacker function

	public virtual void changeHP(int delta){
		hp += delta;
		// Blink only when damage leaves the unit alive; a killing hit goes straight to the death
		// fade that Update starts.
		if (delta < 0 && hp > 0) {
			StartCoroutine ("cheapBlink");
		}
		if (hp <= 0) {
			hp = 0;
			buffStatus[(int)Attack.Buff.DEAD]=1;
		} else if (hp > maxhp) {
			hp = maxhp;
		}
	}

	public void giveBuff(Attack.Buff buff)
	{
		buffStatus[(int)buff]=buffStatus[(int)buff]+1;
	}

	public void removeBuff(Attack.Buff buff)
	{
		// The counter never drops below zero, so removing a buff that is absent does nothing.
		buffStatus[(int)buff]=Mathf.Max(0,buffStatus[(int)buff]-1);
	}
	public int hasBuff(Attack.Buff buff)
	{
		return buffStatus [(int)buff];
	}
	public void Ini(){
		for (int i = 0; i < buffStatus.Length; i++) {
			buffStatus [i] = 0;
		}
	}

	public void fLoadSkills(Attack[] loadSkills){
		for (int i = 0; i < loadSkills.Length; i++) {
			loadSkills [i].Awake ();
		}
		skills = loadSkills;
	}

	IEnumerator cheapBlink(){
		SpriteRenderer sprRen = GetComponent<SpriteRenderer> ();
		for (int i = 0; i < 5; i++) {
			// Alpha runs 0, 0.5, 0, 0.5, 0 over five 0.125 s steps, then returns to opaque.
			sprRen.color = new Color (1f, 1f, 1f, (i % 2) * 0.5f);
			yield return new WaitForSeconds (0.125f);
		}
		sprRen.color = new Color (1f, 1f, 1f, 1f);
	}

	IEnumerator deathAnim(){
		while (alpha > 0) {
			// At 0.8 per second, alpha falls from 1 to zero in about 1.25 seconds while the sprite
			// is tinted dark red.
			alpha -= 0.8f * Time.deltaTime;
			SpriteRenderer sprRen = GetComponent<SpriteRenderer> ();
			sprRen.color = new Color (0.6f, 0f, 0f, alpha);
			yield return null;
		}
	}

	public void Update() {
		if (hasBuff (Attack.Buff.DEAD) > 0 && !deathAnimation) {
			// The flag stops the fade coroutine from being restarted every frame while the unit
			// stays dead.
			deathAnimation = true;
			BoxCollider2D collider = GetComponent<BoxCollider2D> ();
			if (collider != null) {
				collider.enabled = false;
			}
			StartCoroutine ("deathAnim");

		}
	}
}
