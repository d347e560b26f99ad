using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour {
	public enum AttackSelection {TURNSTART, NOEXTRA, TURNEND};
	public static bool  blocked = false;
	public AudioClip hitClip;
	public static AudioClip hitClipB;
	public static bool searchingTarget = false;
	public static Creature target = null;
	public static Creature attacker = null;
	public static Attack actionSelected = null;
	[SerializeField]
	private Button botoPref;
	public enum State {WAIT_ACTION, WAIT_TARGET, OTHER};
	public static int layOnHandsQuantity=0;

	//internal execution logic
	public static bool AttackButtonsCreated = false;

	//todos los character necesarios es decir los tres elegidos por agarre
	public static Character[] characters = new Character[3];
	public Character[] charactersImport;
	//los enemies
	public static Enemy[] enemies = new Enemy[3];
	public Enemy[] enemiesImport = new Enemy[3];


	//estado de la inputsel
	public static bool waitingInput=false;


	[System.Serializable]
	public struct Turn {
		public int initiative;
		public bool frontline;
		public Creature chara;
		public bool isPlayer;
		public bool isNull;
	}
	/// <summary>
	/// Slots 0-2 are characters and 3-5 enemies until sorted. Loops here assume exactly six filled
	/// entries.
	/// </summary>
	public static Turn[] turnOrder=new Turn[6];
	public static int actualTurn=0;
	static int actualRound=0;

	/// <summary>
	/// Always picks enemies[0], even if it is dead, and clears waitingInput at once.
	/// </summary>
	public static void falsaCorrutina(){
		//todo esto para poder simular la corrutina falsa
		target = enemies[0];
		waitingInput=false;
	}


	public static void seleccionarPunishment(){

		waitingInput=true;

		//esto se hace temporalmente ya que no tenemos aun el sistema de seleccion en pantalla
		falsaCorrutina();


	}

	public static void seleccionarHumanoide(){
			waitingInput=true;

			//esto se hace temporalmente ya que no tenemos aun el sistema de seleccion en pantalla
			falsaCorrutina();
	}

	public static void seleccionarAliado()
	{
		target = characters[0];
	}

	public static void seleccionarEnemigo(){
		waitingInput=true;

		//esto se hace temporalmente ya que no tenemos aun el sistema de seleccion en pantalla
		falsaCorrutina();

	}

	// FUNCIONES BASICAS
	public static Character[] getAllies()
	{
		Character[] listaAliados = {characters [0], characters [1], characters [2]};
		return listaAliados;
	}

	public static Creature getShieldOfFaith()
	{
		for (int i = 0; i < 6; i++) {
			// Returns the first holder in turn order, or null when nobody has the buff.
			if (turnOrder [i].chara.hasBuff (Attack.Buff.SHIELDOFFAITH) > 0) {
				return turnOrder [i].chara;
			}
		}
		return null;
	}

	//Cuando se use un hechizo de daño se tiene que llamar a esta estructura
	public static bool atacar(int baseDamage, Attack attack)
	{
		if (attack.target == Attack.Target.ONEENEMY) {
			int A,D;
			if(attack.isMagic){
				A= attacker.magicAttack + attacker.hasBuff (Attack.Buff.MAGICATTACKUP)+ attacker.hasBuff (Attack.Buff.BARDICINSPIRATION)*2-attacker.hasBuff(Attack.Buff.ISODOROMARK)*2;
				D=target.magicDefense + target.hasBuff (Attack.Buff.MAGICDEFENSEUP) + target.hasBuff (Attack.Buff.SHIELDOFFAITH)*2 + target.hasBuff (Attack.Buff.VOWOFPACIFISM)*4-attacker.hasBuff(Attack.Buff.VICIOUSMOCKERY)+target.hasBuff (Attack.Buff.MIRRORIMAGE);
			}else{
				A=attacker.attack+ attacker.hasBuff (Attack.Buff.ATTACKUP)+attacker.hasBuff (Attack.Buff.DIVINESMITE)*2 + attacker.hasBuff (Attack.Buff.BARDICINSPIRATION)*2 + attacker.hasBuff (Attack.Buff.RECKLESSATTACK)*3+attacker.hasBuff (Attack.Buff.RAGE)-attacker.hasBuff(Attack.Buff.ISODOROMARK)*2;
				D = target.defense + target.hasBuff (Attack.Buff.DEFENSEUP) + target.hasBuff (Attack.Buff.SHIELDOFFAITH)*2 + target.hasBuff (Attack.Buff.VOWOFPACIFISM)*4-target.hasBuff (Attack.Buff.HUNTERSMARK)*2-attacker.hasBuff (Attack.Buff.RECKLESSATTACK)*3+attacker.hasBuff (Attack.Buff.RAGE)*2-attacker.hasBuff(Attack.Buff.VICIOUSMOCKERY);
			}
			// One stack each of DIVINESMITE and BARDICINSPIRATION is spent per single-target hit,
			// after it has already counted in A. The area branch below spends none.
			if(attacker.hasBuff(Attack.Buff.DIVINESMITE)>=1){
				attacker.removeBuff(Attack.Buff.DIVINESMITE);
			}
			if(attacker.hasBuff(Attack.Buff.BARDICINSPIRATION)>=1){
				attacker.removeBuff(Attack.Buff.BARDICINSPIRATION);
			}
			// Damage scales with 21-(D-A) over 20. Example: base 10 with D-A=0 gives 10.5, ceil
			// 11, so hp changes by -11. With D-A=1 it gives exactly -10. The factor is zero at
			// D-A=21.
			float hostia = baseDamage * ((21-(D-A))/20.0f);
			int damage = -(int)Mathf.Ceil(hostia);
			Debug.Log ("hostia de "+damage);
			target.changeHP (damage);
		}else if (attack.target==Attack.Target.ENEMYROW || attack.target== Attack.Target.ALLENEMIES){
			// ENEMYROW and ALLENEMIES both hit every living enemy. target is left pointing at the
			// last one hit.
			for (int i = 0; i < 3; i++) {
				if (enemies [i].hasBuff (Attack.Buff.DEAD)==0) {
					target = enemies [i];
					int A,D;
					if(attack.isMagic){
						A= attacker.magicAttack + attacker.hasBuff (Attack.Buff.MAGICATTACKUP)+ attacker.hasBuff (Attack.Buff.BARDICINSPIRATION)*2-attacker.hasBuff(Attack.Buff.ISODOROMARK)*2;
						D=target.magicDefense + target.hasBuff (Attack.Buff.MAGICDEFENSEUP) + target.hasBuff (Attack.Buff.SHIELDOFFAITH)*2 + target.hasBuff (Attack.Buff.VOWOFPACIFISM)*4-attacker.hasBuff(Attack.Buff.VICIOUSMOCKERY)+target.hasBuff (Attack.Buff.MIRRORIMAGE);
					}else{
						A=attacker.attack+ attacker.hasBuff (Attack.Buff.ATTACKUP)+attacker.hasBuff (Attack.Buff.DIVINESMITE)*2 + attacker.hasBuff (Attack.Buff.BARDICINSPIRATION)*2 + attacker.hasBuff (Attack.Buff.RECKLESSATTACK)*3+attacker.hasBuff (Attack.Buff.RAGE)-attacker.hasBuff(Attack.Buff.ISODOROMARK)*2;
						D = target.defense + target.hasBuff (Attack.Buff.DEFENSEUP) + target.hasBuff (Attack.Buff.SHIELDOFFAITH)*2 + target.hasBuff (Attack.Buff.VOWOFPACIFISM)*4-target.hasBuff (Attack.Buff.HUNTERSMARK)*2-attacker.hasBuff (Attack.Buff.RECKLESSATTACK)*3+attacker.hasBuff (Attack.Buff.RAGE)*2-attacker.hasBuff(Attack.Buff.VICIOUSMOCKERY);
					}
					float hostia = baseDamage * ((21-(D-A))/20.0f);
					int damage = -(int)Mathf.Ceil(hostia);
					target.changeHP (damage);
				}
			}
			}
		return true;
	}

	public static bool curar(int baseDamage, Attack atk)
	{
		// Heal is base + magicAttack + MAGICATTACKUP stacks, e.g. 5+3+1 = 9. changeHP caps it at
		// maxhp. SELF heals the attacker, anything else heals target.
		int desperfectoCura = baseDamage+attacker.magicAttack+attacker.hasBuff(Attack.Buff.MAGICATTACKUP);
		(atk.target == Attack.Target.SELF ? attacker : target).changeHP(desperfectoCura);
		return true;
	}

	//Esta estructura ha sido implementada pero no tiene funcionalidad todavia
	public static bool retirar(int baseDamage, Attack atk)
	{
		// baseDamage is a percent chance. The integer roll is 0..99, so 30 succeeds when the roll
		// is 0..29, i.e. 30%.
		if (Random.Range (0, 100) >= baseDamage) {
			return false;
		}
		target.giveBuff (Attack.Buff.DEAD);
		return true;
	}

	//Todas las estructuras de buff seran de la misma manera, la estructura recibira un target y un tipo de buff y se lo aplica
	public static void giveBuff(Creature objetivo,Attack.Buff buff)
	{
		objetivo.giveBuff(buff);
	}

	public static void removeBuff(Creature objetivo,Attack.Buff buff)
	{
		objetivo.removeBuff(buff);
	}

	//un disparo sanador (para el uso del paladin
	public static int layOnHands()
	{
		return 0;
	}

	public static int getRound(){
		return actualRound;
	}

	//Devuelve si la $attacker esta en primera linea
	public static bool isFrontline()
	{
		for (int i = 0; i < 6; i++) {
			// Returns the first match, or false when the attacker has no turn entry.
			if (turnOrder [i].chara == attacker) {
				return turnOrder [i].frontline;
			}
		}
		return false;
	}


	//Cambia a la sigiuente linea (ten en cuenta que esto cambia ambos estados
	//el atributo frontline del Turno Individual y del propio personaje esto es
	//porque hay situaciones que el bando deja de ser efectivo
	//(ten en cuenta que si un character se mueve , modificara esto para la batalla)
	//, pero si un enemigo se mueve la estrategia del enemigo no sera cambiada en
	//toda la batalla
	public static void changeLine() {
		for (int i = 0; i < 6; i++) {
			if (turnOrder[i].chara == attacker) {
				// Only the Turn entry flips. The creature's defaultFrontline stays as it was.
				turnOrder [i].frontline = !turnOrder [i].frontline;
			}
		}

	}

	//Selecciona la fila enemiga
	public static Creature seleccionarFilaEnemiga()
	{
		return turnOrder[0].chara;
	}

	/// <summary>
	/// Targets the living frontline player with the lowest hp; on a tie the earlier turn slot wins.
	/// With no frontline player alive, it takes any living player and prefers those not IGNORED.
	/// Returns null if no player lives.
	/// </summary>
	static Character chooseVictim(){
		Turn minHP = new Turn();
		minHP.isNull = true;
		for (int i = 0; i < 6; i++) {
			Turn atm = turnOrder [i];
			if (atm.isPlayer && atm.frontline && atm.chara.hasBuff(Attack.Buff.DEAD)==0) {
				if (minHP.isNull || minHP.chara.hp > atm.chara.hp) {
					minHP = atm;
				}
			}
		}
		if (minHP.isNull) {
			for (int i = 0; i < 6; i++) {
				Turn atm = turnOrder [i];
				if (atm.isPlayer && atm.chara.hasBuff(Attack.Buff.DEAD)==0) {
					if (minHP.isNull || (minHP.chara.hp > atm.chara.hp && atm.chara.hasBuff(Attack.Buff.IGNORED)==0) || (minHP.chara.hasBuff(Attack.Buff.IGNORED) == 1 && atm.chara.hasBuff(Attack.Buff.IGNORED)==0)) {
						minHP = atm;
					}
				}
			}
		}
		if (minHP.isNull) {
			return null;
		} else {
			return (Character)minHP.chara;
		}
	}

	static void enemyAttack(){
		Character humano = chooseVictim();
		// Without a victim the turn is not ended, so Update calls this again next frame.
		if (humano == null) {
			return;
		}
		attacker = turnOrder[actualTurn].chara;
		target = humano;
		// An enemy always uses its first skill.
		atacar(turnOrder[actualTurn].chara.skills[0].baseDamage, turnOrder[actualTurn].chara.skills[0]);
		endTurn();
	}


	//Termina el turno de un character, si ha acabado la ronda, aumenta el contador de ronda
	//para que los efectos cambien
	public static void endTurn(){
		// Skips dead combatants. The %6 lets the check wrap before actualTurn itself does.
		// Example: ending turn 5 gives 6, slot 0 is checked, then actualTurn wraps to 0 and the
		// round increments.
		actualTurn++;
		while (turnOrder[actualTurn%6].chara.hasBuff(Attack.Buff.DEAD) > 0) {
			actualTurn++;
		}
		if (actualTurn >= 6) {
			actualTurn %= 6;
			actualRound++;
		}
		// Clearing these and unblocking lets Update start the next combatant's turn.
		attacker = null;
		target = null;
		blocked = false;
	}

	//Ordena los turnos para ser utilizados luego, la variable de ordenacion es la siguiente:
	//$Initiative + d3
	public static void turnOrderSort()
	{
		// Selection sort, highest rolled initiative first. Ties are broken by the base initiative
		// stat.
		for (int i = 0; i < 6; i++) {
			int j = i;
			for(int k = i+1; k < 6; k++)
			{
				if(turnOrder[k].initiative > turnOrder[j].initiative || (turnOrder[k].initiative == turnOrder[j].initiative && turnOrder[k].chara.initiative > turnOrder[j].chara.initiative))
				{
					j = k;
				}
			}
			Turn temp = turnOrder[i];
			turnOrder[i] = turnOrder[j];
			turnOrder[j] = temp;
		}
	}

	//Inicializa el combate para que lo empieze jugando en el primer character
	public static void startCombat ()
	{
		actualTurn = 0;
		actualRound = 0;

		for (int i = 0; i < 3; i++) {
			Turn add;
			// Random.Range with ints excludes 3, so the roll adds 0, 1 or 2. Base 4 gives 4..6.
			add.initiative = characters [i].initiative + Random.Range (0, 3);
				add.chara = characters [i];
				add.frontline = add.chara.defaultFrontline;
				add.isPlayer = true;
				add.isNull = false;
				turnOrder [i] = add;
			}
		for (int i = 3; i < 6; i++) {
			Turn add;
			add.initiative = enemies [i - 3].initiative + Random.Range (0, 3);
				add.chara = enemies [i-3];
				// Enemies always start in the front line.
				add.frontline = true;
				add.isPlayer = false;
				add.isNull = false;
				turnOrder [i] = add;
			}
			turnOrderSort ();
	}

	//Esta funcion ha sido implementada por si necesitaramos o quisieramos implementarla en un futuro
	public static bool enemiesAlive()
	{
		for (int i = 0; i < 3; i++) {
			if (enemies [i].hasBuff (Attack.Buff.DEAD) == 0) {
				return true;
			}
		}
		return false;

	}


	public void loadEnemies(){
		enemies[0]=enemiesImport[0];
		enemies[1]=enemiesImport[1];
		enemies[2]=enemiesImport[2];

		// The clones replace the prefab references. Each slot steps down-left in x/y and back in
		// z.
		enemies [0] = Instantiate (enemies [0], new Vector3 (5f, 0f, 3f), Quaternion.identity);
		enemies [1] = Instantiate (enemies [1], new Vector3 (6f, -1.5f, 2f), Quaternion.identity);
		enemies [2] = Instantiate (enemies [2], new Vector3 (7f, -3f, 1f), Quaternion.identity);

	}

	void Start () {
		// A static copy, so that static code can reach the clip.
		hitClipB = hitClip;
		loadEnemies ();



		characters [0] = charactersImport[0];
		characters [1] = charactersImport[1];
		characters [2] = charactersImport[2];

		characters[0] = Instantiate(characters[0], new Vector3(-5f, 0f, 3f), Quaternion.identity);
		characters[1] = Instantiate(characters[1], new Vector3(-6f, -1.5f, 2f), Quaternion.identity);
		characters[2] = Instantiate(characters[2], new Vector3(-7f, -3f, 1f), Quaternion.identity);

		startCombat ();
	}

	void createButtons(){
		Creature m = turnOrder [actualTurn].chara;
		int nSkills = m.skills.Length;
		// Buttons go under the first Canvas found. deleteButtons destroys every child of it, not
		// only these buttons.
		Transform ui = FindObjectOfType<Canvas> ().transform;
		for (int i = 0; i < nSkills; i++) {
			var botInstance = Instantiate (botoPref, ui);
			botInstance.GetComponent<ButtonScript> ().SetButton (m.skills [i]);
		}
	}

	void deleteButtons(){
		Transform ui = FindObjectOfType<Canvas> ().transform;
		foreach (Transform child in ui) {
			GameObject.Destroy (child.gameObject);
		}
	}

	void Update () {
		if (!blocked) {
			// While blocked, no turn logic runs. endTurn unblocks.
			if (!turnOrder [actualTurn].isPlayer) {
				enemyAttack ();
			} else {
				if (!AttackButtonsCreated) {
					AttackButtonsCreated = true;
					createButtons ();
				} else {
					// Once a skill is chosen, the buttons go, a clone of the Attack is activated
					// and told it was selected, and actionSelected is cleared so this runs only
					// once.
					if(actionSelected != null) {
						AttackButtonsCreated = false;
						deleteButtons();
						Attack instance = Instantiate (actionSelected);
						instance.gameObject.SetActive (true);
						instance.selected ();
						actionSelected = null;
					}
				}
			}
		}
	}
}
