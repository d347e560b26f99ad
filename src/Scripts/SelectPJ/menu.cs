/*
 * Runs the character-selection carousel. Each prefab sits on an ellipse at ang plus its slot
 * offset, with a faded mirror copy below it. Mouse drags and arrow keys change ang; when nothing
 * is held, ang eases toward nang, the nearest slot angle. A short click near the screen centre
 * toggles the front character into the static selectIDs, which Saver reads through GetIds. Filling
 * all three slots moves the final button to goodpos1.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class menu : MonoBehaviour {
	public float ang; //en radianes. 0 es a la derecha del todo. No usar -3.1415926 < ang < 0 
	public float w,h; //elipse
	public float xc,yc; //centro
	public float nang; //angulo de seleccion


	public bool isPressed;
	public buttonController finalButton;
	/// <summary>
	/// pMX follows the mouse during a drag; fpMX keeps the x where the button went down, to tell a
	/// click from a drag.
	/// </summary>
	private float pMX,fpMX; //previous mouse-pos;

	public Text wrtext;

	private int numOfPlayers;
	private GameObject[] reflection;

	public GameObject[] characters= new GameObject[10];


	/// <summary>
	/// Chosen character indices; -1 marks an empty slot.
	/// </summary>
	public static int[] selectIDs= new int[3];

	[HideInInspector]
	public GameObject[] selected= new GameObject[3];

	public cameraController camc;
	private bool ignore_mouse;
	private string[] outtext=new string[]{
		"Aredhel\nHace cosas.",
		"Brodjoc\nEl albondiguero.",
		"Indigo\nEl que quema cosas.",
		"Pen Pen\nEl sucio asesino.",
		"Rhia\nLa rubia.",
		"Ug\nUg.",
		"Honoka\nLa racista.",
		"Joe\nLa del arco.",
		"Isodoro\nTodo es un pecado de Dol Arrah.",
		"Jondalar\nPerdón, ¿Quien?",
		"Suxiris\nYa paro."

	};

	public static int[] GetIds() {
		if (selectIDs.Length <= 0) {
			return null;
		} else {
			return selectIDs;
		}
	}

	Vector3 ellipsepos(float angle,float width,float height,float xcenter,float ycenter){
		// At angle 0 the item sits at bottom centre, the front of the ring. y is reused as z, so
		// lower items get smaller z.
		return new Vector3((float)(width/2.0*Mathf.Sin(angle) + xcenter),(float)(-height/2.0*Mathf.Cos(angle) + ycenter),(float)(-height/2.0*Mathf.Cos(angle) + ycenter));
	}

	// Use this for initialization
	void Start () {
		ignore_mouse = false;
		selected[0]=null;
		selectIDs[0]=-1;
		selected[1]=null;
		selectIDs[1]=-1;
		selected[2]=null;
		selectIDs[2]=-1;

		numOfPlayers = characters.Length;
		reflection=new GameObject[numOfPlayers];
		isPressed = false;
		ang = 0f;
		w = 19.0f;
		h = 4.5f;
		xc = 0f;
		yc = -1.5f;
		nang=0f;

		for (int i = 0; i < numOfPlayers; i++) {
			float a=ang + i*2*Mathf.PI/numOfPlayers;
			characters[i]=Instantiate(characters[i],ellipsepos(a,w,h,xc,yc),Quaternion.identity);

			GameObject reflec=new GameObject();
			SpriteRenderer s=reflec.AddComponent<SpriteRenderer>();
			s.sprite=characters[i].GetComponent<SpriteRenderer>().sprite;
			s.color=new Color(1,1,1,0.5f);
			reflec.transform.localScale=new Vector3(8,-8,1);
			reflec.transform.position=characters[i].transform.position+new Vector3(0,-3.75f,0);
			reflection[i]=reflec;
		}
	}
	float mod(float x,float y){
		// Floored modulo keeps the result in [0, y) for positive y even when x is negative, e.g.
		// mod(-0.5, 2π) ≈ 5.78.
		return x - y * Mathf.Floor(x/y);
	}
	void selectPlayer(int playerID){
		for (int i=0; i<3; i++){
			if (selectIDs[i]==playerID){
				selectIDs[i]=-1;
				selected[i].GetComponent<SpriteRenderer> ().color=new Color(1,1,1);
				selected[i]=null;
				finalButton.xdest = finalButton.goodpos2;
				return;
			}
		}
		// Otherwise the first empty slot takes the character, which is greyed out; when all three
		// slots are full, nothing changes.
		for (int i=0; i<3; i++){
			if(selectIDs[i]==-1){
				selectIDs[i]=playerID;
				selected[i]=characters[playerID];
				selected[i].GetComponent<SpriteRenderer> ().color=new Color(0.46f,0.46f,0.46f);
				if (selectIDs[0]!=-1 && selectIDs[1]!=-1 && selectIDs[2]!=-1){
					finalButton.xdest = finalButton.goodpos1;
				}
				return;
			}
		}
	}
	IEnumerator coroutine_smoothMove(){
		ang = mod(ang,2 * Mathf.PI);
		float cang=mod(nang, 2 * Mathf.PI);
		float nang_orig = ang;
		// The goal is half a slot spacing plus 0.05 rad below ang. With 10 characters that is
		// about 0.36 rad, so nang then rounds to the neighbouring slot.
		float goal=mod(nang_orig - Mathf.PI/numOfPlayers - 0.05f,2 * Mathf.PI);
		isPressed = true;
		ignore_mouse = true;
		// When the current slot is at the 0/2π wrap, ang is lifted by 2π if needed so the loop can
		// count down without crossing zero.
		if (cang < Mathf.PI /numOfPlayers || cang > (2f- 1f/numOfPlayers) * Mathf.PI) {
			if (ang <= goal){
				ang = ang + 2 * Mathf.PI;
			}
			while (ang > goal) {
				ang = ang - 0.03f;
				if (ang < Mathf.PI /numOfPlayers - 0.07){
					break;
				}
				yield return new WaitForSeconds (0.01f);
			}
		} else {
			while (ang > goal) {
				ang = mod(ang - 0.03f, 2 * Mathf.PI);
				if (ang < Mathf.PI /numOfPlayers - 0.07){
					break;
				}
				yield return new WaitForSeconds (0.01f);
			}
		}
		isPressed = false;
		ignore_mouse = false;
	}

	IEnumerator coroutine_smoothMove2(){
		ang = mod(ang,2 * Mathf.PI);
		float cang=mod(nang, 2 * Mathf.PI);
		float nang_orig = ang;
		float goal=mod(nang_orig + Mathf.PI/numOfPlayers + 0.05f,2 * Mathf.PI);
		isPressed = true;
		ignore_mouse = true;

		if (cang < Mathf.PI /numOfPlayers || cang > (2f- 1f/numOfPlayers) * Mathf.PI) {
			if (ang >= goal){
				ang -= 2 * Mathf.PI;
			}
			while (ang < goal) {
				ang = ang + 0.03f;
				yield return new WaitForSeconds (0.01f);
			}
		} else {
			while (ang < goal) {
				ang = mod(ang + 0.03f, 2 * Mathf.PI);
				if (ang < Mathf.PI /numOfPlayers - 0.07){
					break;
				}
				yield return new WaitForSeconds (0.01f);
			}
		}
		isPressed = false;
		ignore_mouse = false;
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetButtonDown ("Fire1") && !ignore_mouse) {
			fpMX=Input.mousePosition.x;
			if (!isPressed){
				pMX=Input.mousePosition.x;
			}
			isPressed=true;
		}
		if (Input.GetButtonUp ("Fire1") && !ignore_mouse) {
			float temp = Input.mousePosition.x;
			isPressed=false;
			Vector2 temp2=Input.mousePosition;
			// A click counts only if the pointer moved under 5 pixels since the press and lies
			// within 60 pixels of the screen's horizontal centre.
			if(Mathf.Abs(temp-fpMX)<5f && Mathf.Abs(temp2.x - camc.camera.pixelWidth/2f)<60){
				// The slot number is nang/(2π/n). Items are laid out in the opposite direction, so
				// the front index is n minus that slot, mod n. For example, n = 10 with slot 3
				// gives 7.
				int selectid=(numOfPlayers - Mathf.RoundToInt((numOfPlayers*0.5f*nang)/Mathf.PI)) % numOfPlayers;
				selectPlayer(selectid);
			}
		}

		if (Input.GetKey(KeyCode.RightArrow) && !ignore_mouse) {
			StartCoroutine("coroutine_smoothMove");
		}

		if (Input.GetKey(KeyCode.LeftArrow) && !ignore_mouse) {
			StartCoroutine("coroutine_smoothMove2");
		}

		wrtext.text=outtext[(numOfPlayers - Mathf.RoundToInt((numOfPlayers*0.5f*nang)/Mathf.PI))%numOfPlayers];

		w=19.0f;
		h=2.7f;

		if (!isPressed){
			float c1=Mathf.Cos(ang);
			float s1=Mathf.Sin(ang);
			float c2=Mathf.Cos(nang);
			float s2=Mathf.Sin(nang);
			// After release, ang moves 10% of the way toward nang each frame through a weighted
			// unit-vector blend; Atan2 keeps this correct across the wrap.
			ang=Mathf.Atan2(0.9f*s1 + 0.1f*s2, 0.9f*c1 + 0.1f*c2);
		} else {
			if(!ignore_mouse){
				float tempmouse=Input.mousePosition.x;
				ang+=0.01f*(tempmouse-pMX);
				pMX=tempmouse;
			}
		}
		float wrapper=(2*Mathf.PI)/numOfPlayers;
		float numbs=numOfPlayers;
		// Snaps to the nearest multiple of 2π/n in [0, 2π). For example, n = 10 and ang = 0.7 give
		// floor(1.11 + 0.5) = 1, so nang ≈ 0.628.
		nang=wrapper*mod(Mathf.Floor(ang/wrapper + 0.5f),numbs);

		for (int i = 0; i < numOfPlayers; i++) {
			characters[i].transform.position=ellipsepos(ang + i*2*Mathf.PI/numbs,w,h,xc,yc);
		}
		for (int i = 0; i < numOfPlayers; i++) {
			reflection[i].transform.position = characters[i].transform.position + new Vector3(0, -3.75f, 0);
		}
	}

}
