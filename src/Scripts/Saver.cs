/*
 * On Awake, keeps the menu's chosen ids, survives scene loads and switches to the Forest scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class Saver : MonoBehaviour {
	public int[] ids;

	public int getIds(int i){
		return ids [i];
	}
	// Use this for initialization
	void Awake () {
		ids = menu.GetIds();
		DontDestroyOnLoad (this);
		SceneManager.LoadScene("Forest");
	}
}
