/*
 * Seeds Unity's random generator from the clock and instantiates the game controller. It then
 * fills the controller's charactersImport from the saved ids before the controller's own Start
 * builds the roster.
 */
using UnityEngine;

public class Loader : MonoBehaviour {
	public GameController gc;
	public GameObject loader;

	void Start () {

		System.DateTime epochStart = new System.DateTime(2018, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
		// Whole seconds elapsed since a fixed UTC moment, cast to int, become the seed.
		Random.seed=(int)(System.DateTime.UtcNow - epochStart).TotalSeconds;
		Debug.Log (Random.seed);
		gc = Instantiate(gc, new Vector3(0f,0f,0f), Quaternion.identity);

		CharacterList b=FindObjectOfType<CharacterList> ();
		Saver s=FindObjectOfType<Saver> ();
		if(s!=null){
			for (int i = 0; i < 3; i++) {
				gc.charactersImport [i] = b.getCrt (s.ids [i]) as Character;
			}
		}
		Destroy (s);
		Destroy (b);
		Destroy (loader);
	}
}
