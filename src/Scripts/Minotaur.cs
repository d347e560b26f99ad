/*
 * Enemy whose fixed stats are set in Start. When clicked while a target is being sought and none
 * is set, it plays its sound and becomes GameController.target.
 */
using UnityEngine;

public class Minotaur : Enemy {
	public Attack[] loadSkills;

	// Use this for initialization
	void Start () {
		fLoadSkills (loadSkills);
		maxhp = 35;
		hp = maxhp;
		initiative = -1;
		attack=6;
		magicAttack=0;
		magicDefense=10;
		defense=18;
		}

	void OnMouseDown()
	{
		Debug.Log ("into the click");
		if (GameController.searchingTarget && GameController.target == null){
			Debug.Log ("into the if");
			this.GetComponent<AudioSource> ().Play ();
			GameController.target=this;
		}
	}
}
