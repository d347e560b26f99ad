using UnityEngine;

public class Enemy : Creature {
	// Use this for initialization
	void Start () {
	// hp is set without touching maxhp. The next changeHP clamps it to maxhp.
	hp = 15;
	}

}
