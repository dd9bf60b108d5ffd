/*
 * Runs one rock-paper-scissors card battle in Unity. Start reads story progress from PlayerPrefs,
 * sets the background, music and enemy card count, and spawns the enemy cards. Update then drives
 * a state machine on the static GameState, which other scripts also set through SetGameState. In
 * card select it lays out the cards and secretly picks the enemy's card for the round. In result
 * it scores that round over a one-second timer. In end it grants drops and builds the end panel,
 * and in go-to-next-scene it hands off to a loading object. The public skill methods change enemy
 * cards between rounds, and most objects are found again by names like "EnemyCard"+i.
 */
using UnityEngine;

public class BattleManager : MonoBehaviour {
	/// <summary>
	/// Enemy card count for this battle, set in Start; the per-slot arrays below hold five entries.
	/// </summary>
	public static int enemyCardMax = 5;
	/// <summary>
	/// Cards still to be played; each round and the erase skill lower it, and the battle ends when
	/// it reaches 0 or below.
	/// </summary>
	public static int enemyCardNum = 5;
	/// <summary>
	/// Player's hand code (0, 1 or 2), set from outside through SetPlayerHand before the result
	/// state runs.
	/// </summary>
	public static int playerHand;
	/// <summary>
	/// Slot index (0-4) of the enemy card chosen for the current round, not a hand code; the hand
	/// itself is enemyCardHand[enemyHand].
	/// </summary>
	private int enemyHand;
	/// <summary>
	/// Running score: each round adds 1 - result, so Win adds 1, Tie adds 0 and Lose subtracts 1;
	/// for example win, win, lose gives 1.
	/// </summary>
	private int point;
	private int storynum;
	/// <summary>
	/// Card number dropped by DropSubStory after a win, 0 when nothing dropped; it is later offered
	/// as the next substory.
	/// </summary>
	private int GetCardNum;
	/// <summary>
	/// Makes SelectNextScene write story progress only once, since Update calls it on every frame
	/// of the go-to-next-scene state.
	/// </summary>
	private bool isSaveStoryNum;
	//GameState
	public static int GameState = 99;
	/// <summary>
	/// Hand codes compared by HandResult and used as indices into EnemySprite.
	/// </summary>
	private const int Guu = 0;
	private const int Tyoki = 1;
	private const int Paa = 2;
	/// <summary>
	/// Result codes are also ResultSprite indices and drive the score step 1 - result.
	/// </summary>
	private const int Win = 0;
	private const int Tie = 1;
	private const int Lose = 2;
	/// <summary>
	/// Counts down on every frame in every state; setTimer marks that a one-second wait has been
	/// armed.
	/// </summary>
	private float timer;
	private bool setTimer;
	/// <summary>
	/// State values shared with CardManager; Update has no case for final select, skill select or
	/// tutorial, so it does nothing in those states.
	/// </summary>
	public const int BattleCardSelect = 4;
	public const int BattleFinalSelect = 5;
	public const int BattleResult = 6;
	public const int BattleEnd = 7;
	public const int BattleSkillSelect = 8;
	public const int BattleGoToNextScene = 9;
	public const int BattleTutorial = 10;
	/// <summary>
	/// Set elsewhere; while true, Update holds back the Reset skill and the end-of-battle check.
	/// </summary>
	public static bool CutinPlaying = false;
	public GameObject EnemyCard;
	/// <summary>
	/// Spawned enemy card objects by slot; the same objects are also found by their "EnemyCard"+i
	/// names.
	/// </summary>
	private GameObject[] enemycard = new GameObject[5];
	/// <summary>
	/// Indices 0-2 follow the hand codes, and 3, 4 and 5 are the fixed first-card sprites for
	/// stories 4, 8 and 11.
	/// </summary>
	public Sprite[] EnemySprite = new Sprite[6];
	int[] enemyCardHand = new int[5];
	bool[] enemyCardAlive = new bool[5];
	/// <summary>
	/// Enemy card count for each main story, indexed by storynum.
	/// </summary>
	int[] storyEnemyNum = {3,3,3,2,3,3,3,3,4,4,4,5,5,5,5,5};
	/// <summary>
	/// Hand code of each card, indexed by card number minus 1; entries 18, 19 and 20 belong to
	/// cards 19, 20 and 21, which are the story 4, 8 and 11 first cards and rewards.
	/// </summary>
	int[] CardHand = {2,2,1, 1,0,0,2,2,2,2,1, 1,1,1,0,0,0,0,0,1,2};
	//Card Type //0:Guu 1:Tyoki 2:Paa
	private bool isSkillFix;
	public GameObject ShowSignsForSkill;
	/// <summary>
	/// A marker over slot i sits at x = 0.8 + ShowSignsGapX * i; for example slot 2 gives 0.8 -
	/// 0.44 = 0.36.
	/// </summary>
	private Vector3 ShowSignsDefaultPos = new Vector3(0.8f, 1.23f, 0f);
	private float ShowSignsGapX = -0.22f;
	private bool isSkillChange;
	public GameObject Change;
	private bool isSkillBigX;
	public GameObject BigX;
	private Vector3 BigXDefaultPos = new Vector3(0.8f, 1.4f, -9f);
	private bool isSkillReset;
	public GameObject ResultObj;
	public Sprite[] ResultSprite = new Sprite[3];
	private bool isSetEnemyCard;
	private bool isSetEnemyHand;
	public GameObject NowLoading;
	private bool isNowLoading;
	public string nextscene = string.Empty;
	private int substorynum;
	private bool isStoryDrop;
	private bool isCardDrop;
	private bool isCardGet;
	private int CardGetNumber;
	/// <summary>
	/// Background positions, indexed by the values in storyBg and substoryBg and applied by
	/// ChangeBGforBattle.
	/// </summary>
	private Vector3[] pos = {new Vector3(-130f, -5f, -422f), new Vector3(-292f, -2f, -460f), new Vector3(-440f, -5f, -422f),new Vector3(-85f, -5f, -210f),new Vector3(-450f, -20f, -216f),new Vector3(-120f, -5f, -1f),new Vector3(-90f, -5f, -1f),new Vector3(-459f, -5f, -70f),new Vector3(-288f, -5f, -216f)};
	/// <summary>
	/// storyBg is indexed by storynum and substoryBg by substorynum - 1.
	/// </summary>
	int[] storyBg = {0,0,0,0,0,5,4,0,1,1,0,5, 0,3,2, 2};
	int[] substoryBg = {0,0,0,0,0,0, 7,7,7,7,6,6,6,6,8,8,8,8};
	public Material skybox;
	public Material starskybox ;
	private GameObject BackGround;
	public AudioClip[] BGMFile = new AudioClip[4];
	/// <summary>
	/// BGMFile index for each main story; substory battles always use clip 0.
	/// </summary>
	int[] storyBGM = {0,0,0,0,1,0,0,0,1,0,0,2, 0,1, 3,0};
	AudioSource audiosource;
	private bool isBattleEndShow;
	public GameObject BattleEndBackobj;
	public GameObject BattleEndClickObj;
	public GameObject ContinueObj;
	public GameObject NewStoryObj;
	public GameObject ResultStoryGetObj;
	public GameObject NewCardObj;
	public GameObject ResultCardGetObj;
	private Vector3 BattleEndBackPos = new Vector3(0f, 1f, -8f);
	private Vector3 BattleEnedBackScale = new Vector3(2f, 1f, 2f);
	private Vector3 BattleEndClickPos = new Vector3(0f, 1f, -9f);
	private Vector3 ContinuePos =  new Vector3(0f, 0.7f, -9f);
	private Vector3 ContinueScale = new Vector3(0.1f, 0.1f, 0.1f);
	private Vector3 NewStoryPos = new Vector3(-0.3f, 0.5f, -9f);
	private Vector3 NewStoryScale = new Vector3(0.1f, 0.1f, 0.1f);
	private Vector3 ResultStoryGetPos = new Vector3(-0.3f, 0.7f, -9f);
	private Vector3 ResultStoryGetScale = new Vector3(0.05f, 0.05f, 0.05f);
	private Vector3 NewCardPos = new Vector3(0.3f, 0.5f, -9f);
	private Vector3 NewCardScale = new Vector3(0.1f, 0.1f, 0.1f);
	private Vector3 ResultCardGetPos = new Vector3(0.3f, 0.7f, -9f);
	private Vector3 ResultCardGetScale = new Vector3(0.05f, 0.05f, 0.05f);
	/// <summary>
	/// Card level stored when a substory battle is won, indexed by substorynum - 1.
	/// </summary>
	int[] SubCardRare = new int[18] {4,4,4, 4,4,4, 3,3,4,4,4,3,3, 4,4,3, 4,3};

	// Use this for initialization
	void Start () {
		audiosource = GetComponent<AudioSource> ();
		// A substory value above 0 means a side battle, and it takes precedence over the main
		// story index.
		storynum = PlayerPrefs.GetInt ("mainstory", 0);
		substorynum = PlayerPrefs.GetInt ("substory", 0);
		if (substorynum > 0) {
			// Side battles use the player's deck size, with at least 3 enemy cards.
			enemyCardMax = CardManager.ReturnDeckNum ();
			if (enemyCardMax < 3) {
				enemyCardMax = 3;
			}
			ChangeBGforBattle (substoryBg [substorynum - 1]);
			audiosource.clip = BGMFile [0];
		} else {
			enemyCardMax = storyEnemyNum [storynum];
			ChangeBGforBattle (storyBg [storynum]);
			audiosource.clip = BGMFile [storyBGM [storynum]];
		}
		audiosource.Play ();
		// Setting card select directly means the next Update lays out the cards and picks the
		// first enemy card.
		GameState = BattleCardSelect;
		// Clears all five alive flags, since MakeEnemyCard only sets the flags for slots 0 to
		// num-1.
		for (int i = 0; i < 5; i++) {
			enemyCardAlive [i] = false;
		}
		enemyCardNum = enemyCardMax;
		MakeEnemyCard (enemyCardNum);
		ResultObj.SetActive (false);
	}

	/// <summary>
	/// Rebuilds the battle for the Reset skill. It destroys the end-panel, enemy, skill-marker and
	/// player-card objects by name, respawns the enemy cards, makes CardManager read the deck
	/// again, and returns to card select with the score at 0. Update calls it once no cut-in is
	/// playing.
	/// </summary>
	public void GameReset(){
		Debug.Log ("GameReset");
		ResultObj.SetActive (false);
		isBattleEndShow = false;
		GameObject obj = GameObject.Find ("BattleEndBack");
		if (obj != null) {
			Destroy (obj);
		}
		obj = GameObject.Find ("BattleEndClick");
		if (obj != null) {
			Destroy (obj);
		}
		obj = GameObject.Find ("Continue");
		if (obj != null) {
			Destroy (obj);
		}
		for(int i = 0; i < enemyCardMax; i++){
			obj = GameObject.Find ("EnemyCard" + i);
			if (obj != null) {
				GameObject.Destroy (obj);
			}
		}
		enemyCardNum = enemyCardMax;
		MakeEnemyCard (enemyCardNum);
		// Clearing both flags makes the next card-select frame lay out the new cards and pick a
		// new enemy card.
		isSetEnemyCard = false;
		isSetEnemyHand = false;
		obj = GameObject.Find("ShowSignsForSkill");
		if (obj != null) {
			Destroy (obj);
			isSkillFix = false;
		}
		for (int i = 0; i < 5; i++) {
			obj = GameObject.Find ("Change" + i);
			if (obj != null) {
				Destroy (obj);
			}
		}
		isSkillChange = false;
		for (int i = 0; i < 5; i++) {
			obj = GameObject.Find ("BigX" + i);
			if (obj != null) {
				Destroy (obj);
			}
		}
		isSkillBigX = false;
		isSkillReset = false;
		for(int i = 0; i < 5; i++){
			obj = GameObject.Find ("Card" + i);
			if (obj != null) {
				Destroy (obj);
			}
			obj = GameObject.Find ("Skill" + i);
			if (obj != null) {
				Destroy (obj);
			}
			obj = GameObject.Find ("OK" + i);
			if (obj != null) {
				Destroy (obj);
			}
			obj = GameObject.Find ("CardShadow" + i);
			if (obj != null){
				Destroy (obj);
			}
			obj = GameObject.Find ("SkillShadow" + i);
			if (obj != null){
				Destroy (obj);
			}
		}
		obj = GameObject.Find ("CardManager");
		// Needs an object named "CardManager" in the scene.
		obj.GetComponent<CardManager>().ReadDeck();
		GameState = BattleCardSelect;
		point = 0;
		setTimer = false;
	}
	
	// Update is called once per frame
	void Update () {
		// A wait armed with 1f ends when timer goes below 0, about one second later.
		timer -= Time.deltaTime;
		GameObject obj;
		switch(GameState){
		case BattleCardSelect:
			// The flags make layout and enemy pick run once per round; the result state clears
			// them for the next round.
			if (isSetEnemyCard == false) {
				SetEnemyCard ();
				isSetEnemyCard = true;
			} 
			if (isSetEnemyHand == false) {
				SetEnemyHand ();
				isSetEnemyHand = true;
			} 
			if (isSkillReset == true && CutinPlaying == false) {
				GameReset();
				isSkillReset = false;
			}
			// Here point > 0 shows Win and anything else shows Lose, so a score of 0 shows the
			// Lose sprite; only the end state tells a Tie apart.
			if (enemyCardNum <= 0 && CutinPlaying == false) {
				Debug.Log ("BattleEnd");
				int ResultNum;
				if (point > 0) {
					ResultNum = Win;
				} else {
					ResultNum = Lose;
				}
				ResultObj.GetComponent<SpriteRenderer> ().sprite = ResultSprite [ResultNum];
				ResultObj.SetActive (true);
				GameState = BattleEnd;
				CardManager.SetGameState(BattleEnd);
			}
			break;
		case BattleResult:
			//timer
			if (setTimer == false) {
				// First frame of the result state: the setup runs once, and later frames only wait
				// for the timer.
				timer = 1f;
				setTimer = true;
				//Tween
				MoveEnemyCard ();
				// Score step from the result code: Win 0 adds 1, Tie 1 adds 0, Lose 2 subtracts 1.
				int ResultNum = HandResult (playerHand, enemyCardHand[enemyHand]);
				point += 1 - ResultNum;
				enemyCardNum--;
				ResultObj.GetComponent<SpriteRenderer> ().sprite = ResultSprite [ResultNum];
				ResultObj.SetActive (true);
				// Makes the next card-select frame pick a new enemy card.
				isSetEnemyHand = false;
				if (isSkillFix == true) {
					obj = GameObject.Find ("ShowSignsForSkill");
					Destroy (obj);
					isSkillFix = false;
				}
				if (isSkillChange == true) {
					for(int i = 0; i < 5; i++){
						obj = GameObject.Find("Change" + i);
						if (obj != null) {
							Destroy (obj);
						}
					}
					isSkillChange = false;
				}
				if (isSkillBigX == true) {
					for (int i = 0; i < 5; i++) {
						obj = GameObject.Find ("BigX" + i);
						if (obj != null) {
							Destroy (obj);
						}
					}
					isSkillBigX = false;
				}
			}
			// After the wait, the played card stays on the table showing the result sprite.
			// Marking it not alive keeps SetEnemyHand and the skills from choosing it again.
			if (timer < 0) {
				Debug.Log ("point:" + point);
				ResultObj.SetActive (false);
				int ResultNum = HandResult (playerHand, enemyCardHand[enemyHand]);
				enemyCardAlive [enemyHand] = false;
				GameObject obj2;
				obj2 = GameObject.Find ("EnemyCard" + enemyHand);
				obj2.GetComponent<SpriteRenderer> ().sprite = ResultSprite [ResultNum];
				if (ResultNum == Win) {
					Debug.Log ("Win");
				} else if (ResultNum == Tie) {
					Debug.Log("Tie");
				} else {
					Debug.Log ("Lose");
				}
				isSetEnemyCard = false;
				GameState = BattleCardSelect;
				// Returns CardManager and this script to card select together for the next round.
				CardManager.ResetSelectCard ();
				CardManager.SetGameState (BattleCardSelect);
				setTimer = false;
			}
			break;

		case BattleEnd:
			// After a one-second wait this block runs on every frame; isStoryDrop, isCardGet and
			// isBattleEndShow keep the drop, the award and the panel to one time each.
			if (setTimer == false) {
				timer = 1f;
				setTimer = true;
			}
			if (timer < 0) {
				setTimer = false;
				int ResultNum;
				if (point > 0) {
					ResultNum = Win;
					if(isStoryDrop == false){
						// Drops only happen for storynum below 13, with a chance of point*40
						// percent; point 2 gives 80, and point 3 or more always drops.
						if (storynum < 13) {
							GetCardNum = DropSubStory (point * 40);
						}
						isStoryDrop = true;
					}
					substorynum = PlayerPrefs.GetInt("substory");
					if(substorynum > 0){
						if(isCardGet == false){
							// Saves the substory card's level and puts it in the first empty deck
							// slot. The write happens only if that slot is 1-4, so slot 0 and the
							// 99 "none" result are both skipped.
							PlayerPrefs.SetInt("card" + substorynum, SubCardRare[substorynum-1]);
							int tmp = FindEmptyDeck();
							if(tmp > 0 && tmp < 5){
								PlayerPrefs.SetInt("deck" + tmp, substorynum);
							}
							PlayerPrefs.Save();
							isCardGet = true;
							CardGetNumber = substorynum;
						}
					}else{
						// Keeps maxstory as the highest main story won.
						if(PlayerPrefs.GetInt("maxstory") < storynum){
							PlayerPrefs.SetInt("maxstory", storynum);
							PlayerPrefs.Save();
						}
						// Wins in stories 4, 8 and 11 grant cards 19, 20 and 21 at level 3 and
						// place them the same way as above.
						if (storynum == 4 && isCardGet == false) {
							PlayerPrefs.SetInt("card19", 3);
							int tmp = FindEmptyDeck();
							if(tmp > 0 && tmp < 5){
								PlayerPrefs.SetInt("deck" + tmp, 19);
							}
							PlayerPrefs.Save();
							isCardGet = true;
							CardGetNumber = 19;
						}
						if (storynum == 8 && isCardGet == false) {
							PlayerPrefs.SetInt("card20", 3);
							int tmp = FindEmptyDeck();
							if(tmp > 0 && tmp < 5){
								PlayerPrefs.SetInt("deck" + tmp, 20);
							}
							PlayerPrefs.Save();
							isCardGet = true;
							CardGetNumber = 20;
						}
						if (storynum == 11 && isCardGet == false) {
							PlayerPrefs.SetInt("card21", 3);
							int tmp = FindEmptyDeck();
							if(tmp > 0 && tmp < 5){
								PlayerPrefs.SetInt("deck" + tmp, 21);
							}
							PlayerPrefs.Save();
							isCardGet = true;
							CardGetNumber = 21;
						}
					}
				} else if (point == 0) {
					ResultNum = Tie;
				} else {
					ResultNum = Lose;
				}
				// The panel is built once: Tie or Lose shows Continue, while Win shows the new
				// card and new story icons with CardSprite indexed by card number minus 1.
				if(isBattleEndShow == false){
					isBattleEndShow = true;
					if (ResultNum == Tie || ResultNum == Lose) {
						obj = Instantiate (BattleEndBackobj, BattleEndBackPos, Quaternion.identity) as GameObject;
						obj.name = "BattleEndBack";
						obj = Instantiate (ContinueObj, ContinuePos, Quaternion.identity) as GameObject;
						obj.transform.localScale = ContinueScale;
						obj.name = "Continue";
					} else if (ResultNum == Win) {
						obj = Instantiate (BattleEndBackobj, BattleEndBackPos, Quaternion.identity) as GameObject;
						obj.name = "BattleEndBack";
						if (isCardGet == true) {
							obj = Instantiate (NewCardObj, NewCardPos, Quaternion.identity) as GameObject;
							obj.transform.localScale = NewCardScale;
							obj.name = "NewCard";
							obj = Instantiate (ResultCardGetObj, ResultCardGetPos, Quaternion.identity) as GameObject;
							obj.transform.localScale = ResultCardGetScale;
							obj.GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("CardManager").GetComponent<CardManager> ().CardSprite [CardGetNumber - 1];
							obj.name = "ResultCardGet";
						}
						if (GetCardNum > 0) {
							obj = Instantiate (NewStoryObj, NewStoryPos, Quaternion.identity) as GameObject;
							obj.transform.localScale = NewStoryScale;
							obj.name = "NewStory";
							obj = Instantiate (ResultStoryGetObj, ResultStoryGetPos, Quaternion.identity) as GameObject;
							obj.transform.localScale = ResultStoryGetScale;
							obj.GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("CardManager").GetComponent<CardManager> ().CardSprite [GetCardNum - 1];
							obj.name = "ResultStoryGet";
						}
						obj = Instantiate (BattleEndClickObj, BattleEndClickPos, Quaternion.identity) as GameObject;
					}
				}
			}
			break;
		case BattleGoToNextScene:
			// Update calls these on every frame of this state; both guard with isNowLoading, so
			// the loading object is spawned once.
			if (point > 0) {
				SelectNextScene ();
			} else {
				GoToMenu();
			}
			break;
		}
	}

	//GameState
	public static void SetGameState(int g){
		// Other scripts call this static setter to move the battle between states.
		GameState = g;
		Debug.Log ("BattleManager:SetGameState:" + g);
	}

	public static void SetPlayerHand(int h){
		playerHand = h;
	}

	/// <summary>
	/// Picks the enemy slot for the round. It collects alive slots that have no BigX object, and if
	/// there are none it falls back to the slots that do have a BigX object. It then chooses one at
	/// random and destroys that slot's BigX.
	/// </summary>
	void SetEnemyHand(){
		GameObject obj;
		int[] aliveNum = new int[5];
		int aliveCount = 0;
		for (int i = 0; i < 5; i++) {
			// Comparing Find with false uses UnityEngine.Object's bool conversion, which is true
			// here when no "BigX"+i object exists.
			if (enemyCardAlive [i] && GameObject.Find ("BigX" + i) == false) {
				aliveNum [aliveCount] = i;
				aliveCount++;
				Debug.Log ("enemyCardAlive:" + i);
			}
		}
		if (aliveCount == 0) {
			for (int i = 0; i < 5; i++) {
				obj = GameObject.Find ("BigX" + i);
				if (obj != null) {
					aliveNum [aliveCount] = i;
					aliveCount++;
				}
			}
		}
		int aliveHand = Random.Range (0, aliveCount);
		enemyHand = aliveNum [aliveHand];
		obj = GameObject.Find ("BigX" + enemyHand);
		if (obj != null) {
			Destroy (obj);
		}
		Debug.Log ("enemyHand:" + enemyHand);
	}

	/// <summary>
	/// A Tie is returned on equal codes; Guu beats Tyoki, Tyoki beats Paa and Paa beats Guu, and
	/// every other pair loses. For example p=2, e=0 gives Win.
	/// </summary>
	int HandResult(int p, int e){
		if (p == e) {
			//Tie
			return Tie;
		} else if (p == Guu && e == Tyoki) {
			//Win
			return Win;
		} else if (p == Tyoki && e == Paa) {
			//Win
			return Win;
		} else if (p == Paa && e == Guu) {
			//Win
			return Win;
		} else {
			//Lose
			return Lose;
		}
	}

	/// <summary>
	/// Spawns num enemy cards from the EnemyCard prefab at x = 0.8 - 0.2*i, named "EnemyCard"+i,
	/// and sets each slot's hand and alive flag. In a side battle slot 0 is the substory's own card
	/// with its CardHand hand and CardManager sprite, and the other slots are random.
	/// </summary>
	void MakeEnemyCard(int num){
		Debug.Log("MakeEnemyCard: storynum:" + storynum);
		if (substorynum > 0) {
			enemyCardHand [0] = CardHand [substorynum - 1];
			enemyCardAlive [0] = true;
			enemycard [0] = Instantiate (EnemyCard, 
				new Vector3 (0.8f, 1.4f, 0f), 
				Quaternion.identity)as GameObject;
			enemycard [0].GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("CardManager").GetComponent<CardManager> ().CardSprite [substorynum - 1];
			enemycard [0].name = "EnemyCard" + 0;
			for (int i = 1; i < num; i++) {
				enemyCardHand [i] = Random.Range (0, 3);
				enemyCardAlive [i] = true;
				enemycard [i] = Instantiate (EnemyCard, 
					new Vector3 (0.8f - 0.2f * i, 1.4f, 0f), 
					Quaternion.identity)as GameObject;
				enemycard [i].GetComponent<SpriteRenderer> ().sprite = EnemySprite [enemyCardHand [i]];
				enemycard [i].name = "EnemyCard" + i;
			}
		} else {
			switch (storynum) {
			case 0:
			case 1:
				// Stories 0 and 1 fill every slot with the hand that the player's deck0 card
				// beats. For example, deck0 = 1 gives CardHand[0] = 2 (Paa), so every enemy card
				// is Guu. This needs deck0 to hold a card number of at least 1.
				int enemycardnum = PlayerPrefs.GetInt("deck0", 0);
				int enemyhand = CardHand [enemycardnum-1];
				int tmp = 0;
				Debug.Log ("deck0:" + enemycardnum + " hand:" + enemyhand);
				if (enemyhand == 0) {
					tmp = 1;
				} else if (enemyhand == 1) {
					tmp = 2;
				} else {
					tmp = 0;
				}
				for (int i = 0; i < num; i++) {
					enemyCardHand [i] = tmp;
					enemyCardAlive [i] = true;
					enemycard [i] = Instantiate (EnemyCard, 
						new Vector3 (0.8f - 0.2f * i, 1.4f, 0f), 
						Quaternion.identity)as GameObject;
					enemycard [i].GetComponent<SpriteRenderer> ().sprite = EnemySprite [enemyCardHand [i]];
					enemycard [i].name = "EnemyCard" + i;
				}
				break;
			// Stories 4, 8 and 11 put a fixed first card in slot 0 with hand CardHand[18], [19] or
			// [20] and sprite 3, 4 or 5; the rest are random.
			case 4:
				enemyCardHand [0] = CardHand [18];
				enemyCardAlive [0] = true;
				enemycard [0] = Instantiate (EnemyCard, 
					new Vector3 (0.8f, 1.4f, 0f), 
					Quaternion.identity)as GameObject;
				enemycard [0].GetComponent<SpriteRenderer> ().sprite = EnemySprite [3];
				enemycard [0].name = "EnemyCard" + 0;
				for (int i = 1; i < num; i++) {
					enemyCardHand [i] = Random.Range (0, 3);
					enemyCardAlive [i] = true;
					enemycard [i] = Instantiate (EnemyCard, 
						new Vector3 (0.8f - 0.2f * i, 1.4f, 0f), 
						Quaternion.identity)as GameObject;
					enemycard [i].GetComponent<SpriteRenderer> ().sprite = EnemySprite [enemyCardHand [i]];
					enemycard [i].name = "EnemyCard" + i;
				}
				break;
			case 8:
				enemyCardHand [0] = CardHand [19];
				enemyCardAlive [0] = true;
				enemycard [0] = Instantiate (EnemyCard, 
					new Vector3 (0.8f, 1.4f, 0f), 
					Quaternion.identity)as GameObject;
				enemycard [0].GetComponent<SpriteRenderer> ().sprite = EnemySprite [4];
				enemycard [0].name = "EnemyCard" + 0;
				for (int i = 1; i < num; i++) {
					enemyCardHand [i] = Random.Range (0, 3);
					enemyCardAlive [i] = true;
					enemycard [i] = Instantiate (EnemyCard, 
						new Vector3 (0.8f - 0.2f * i, 1.4f, 0f), 
						Quaternion.identity)as GameObject;
					enemycard [i].GetComponent<SpriteRenderer> ().sprite = EnemySprite [enemyCardHand [i]];
					enemycard [i].name = "EnemyCard" + i;
				}
				break;
			case 11:
				enemyCardHand [0] = CardHand [20];
				enemyCardAlive [0] = true;
				enemycard [0] = Instantiate (EnemyCard, 
					new Vector3 (0.8f, 1.4f, 0f), 
					Quaternion.identity)as GameObject;
				enemycard [0].GetComponent<SpriteRenderer> ().sprite = EnemySprite [5];
				enemycard [0].name = "EnemyCard" + 0;
				for (int i = 1; i < num; i++) {
					enemyCardHand [i] = Random.Range (0, 3);
					enemyCardAlive [i] = true;
					enemycard [i] = Instantiate (EnemyCard, 
						new Vector3 (0.8f - 0.2f * i, 1.4f, 0f), 
						Quaternion.identity)as GameObject;
					enemycard [i].GetComponent<SpriteRenderer> ().sprite = EnemySprite [enemyCardHand [i]];
					enemycard [i].name = "EnemyCard" + i;
				}
				break;
			default:
				// Random.Range with ints excludes the upper bound, so each hand is 0, 1 or 2.
				for (int i = 0; i < num; i++) {
					enemyCardHand [i] = Random.Range (0, 3);
					enemyCardAlive [i] = true;
					enemycard [i] = Instantiate (EnemyCard, 
						new Vector3 (0.8f - 0.2f * i, 1.4f, 0f), 
						Quaternion.identity)as GameObject;
					enemycard [i].GetComponent<SpriteRenderer> ().sprite = EnemySprite [enemyCardHand [i]];
					enemycard [i].name = "EnemyCard" + i;
				}
				break;
			}
		}
	}

	/// <summary>
	/// Lines up every spawned card at x = 0.8 - 0.22*i and scale 0.06. This includes cards already
	/// played, which puts the card moved to the centre by MoveEnemyCard back in its row.
	/// </summary>
	void SetEnemyCard(){
		Vector3 pos;
		Debug.Log("SetEnemyCard:enemyCardMax:" + enemyCardMax + " Num:" + enemyCardNum);
		for(int i = 0; i < enemyCardMax; i++){
			if (enemycard [i] != null) {
				pos = enemycard [i].transform.position;
				pos.x = 0.8f - 0.22f * i;
				pos.y = 1.4f;
				enemycard [i].transform.position = pos;
				enemycard [i].transform.localScale = new Vector3 (0.06f, 0.06f, 0.06f);
			}
		}
	}

	/// <summary>
	/// Brings the chosen enemy card to the centre at (0.2, 1.1) and enlarges it to show the reveal.
	/// </summary>
	void MoveEnemyCard(){
		GameObject obj = GameObject.Find ("EnemyCard" + enemyHand);
		Vector3 pos = obj.transform.position;
		pos.x = 0.2f;
		pos.y = 1.1f;
		obj.transform.position = pos;
		obj.transform.localScale = new Vector3 (0.08f, 0.08f, 0.08f);
	}

	/// <summary>
	/// Removes the chosen enemy card's object and marks its slot not alive.
	/// </summary>
	void DestroyEnemyCard(){
		GameObject obj = GameObject.Find ("EnemyCard" + enemyHand);
		enemyCardAlive [enemyHand] = false;
		Destroy (obj);
	}

	/// <summary>
	/// The local storynum and substorynum hide the fields and are read fresh from PlayerPrefs. A
	/// side battle clears substory and returns to StorySystem. A main battle advances the story:
	/// going past 15 stores 3 and goes to Title, otherwise any dropped card is stored as the next
	/// substory.
	/// </summary>
	void SelectNextScene(){
		GameObject obj;
		int storynum = 0;
		int substorynum = 0;
		storynum = PlayerPrefs.GetInt("mainstory");
		substorynum = PlayerPrefs.GetInt ("substory");
		if (substorynum > 0) {
			if (isSaveStoryNum == false) {
				isSaveStoryNum = true;
				PlayerPrefs.SetInt ("substory", 0);
				PlayerPrefs.Save ();
			}
			nextscene = "StorySystem";
		} else {
			storynum++;
			if (storynum > 15) {
				storynum = 3;
				nextscene = "Title";
			} else {
				if (GetCardNum > 0) {
					PlayerPrefs.SetInt ("substory", GetCardNum);
					PlayerPrefs.Save ();
				}
				nextscene = "StorySystem";
			}
			if (isSaveStoryNum == false) {
				isSaveStoryNum = true;
				PlayerPrefs.SetInt ("mainstory", storynum);
				PlayerPrefs.Save ();
			}
		}
		// Runs on every frame of its state; the loading object is spawned once and given the scene
		// name to load.
		audiosource.Stop ();
		if (isNowLoading == false) {
			obj = Instantiate (NowLoading, new Vector3 (0, 1, -9.5f), Quaternion.identity) as GameObject;
			obj.GetComponent<NowLoading> ().nextscene = nextscene;
			isNowLoading = true;
		}
	}

	void GoToMenu(){
		// Used when the battle ends without a positive score.
		nextscene = "Title";
		audiosource.Stop ();
		if (isNowLoading == false) {
			GameObject obj = Instantiate (NowLoading, new Vector3 (0, 1, -9.5f), Quaternion.identity) as GameObject;
			obj.GetComponent<NowLoading> ().nextscene = nextscene;
			isNowLoading = true;
		}
	}

	/// <summary>
	/// Rolls 0-99 against prob, and only when not in a side battle. On success it gathers card
	/// numbers 1-18 whose stored level is 0 or less, picks one at random, saves it at level 1 and
	/// returns its number. It returns 0 on a failed roll or when none are left. It also reloads the
	/// storynum field from PlayerPrefs.
	/// </summary>
	int DropSubStory(int prob){
		int substorynum = 0;
		int rand = 100;
		int[] subStoryList = new int[19];
		int[] subStoryListEmpty = new int[19];
		int subStoryEmpty = 0;
		int subStoryGet = 0;
		storynum = PlayerPrefs.GetInt ("mainstory");
		substorynum = PlayerPrefs.GetInt ("substory");
		if (substorynum > 0) {

		} else {
			rand = Random.Range (0, 100);
			if (rand < prob) {
				for(int i = 1; i < 19; i++){
					subStoryList [i] = PlayerPrefs.GetInt ("card" + i, 0);
					if (subStoryList [i] <= 0) {
						//新しく取得出来るカードにいれる
						subStoryListEmpty [subStoryEmpty] = i;
						subStoryEmpty++;
					}
				}
				// 新しく取得出来るカードから取得
				if (subStoryEmpty > 0) {
					rand = Random.Range (0, subStoryEmpty);
					subStoryGet = subStoryListEmpty [rand];
					PlayerPrefs.SetInt ("card" + subStoryGet, 1);
					PlayerPrefs.Save ();
					Debug.Log ("getstory:" + subStoryGet);
				}
			}
		}
		return subStoryGet;
	}


	/// <summary>
	/// Puts a marker over the chosen enemy slot, which reveals it; the result state and the skills
	/// that repick remove it.
	/// </summary>
	public void playerSkillFix(){
		//skill:table fix
		Debug.Log("playerSkillFix:enemyhand:" + enemyHand);
		GameObject obj;
		Vector3 pos = ShowSignsDefaultPos;
		pos.x = pos.x + ShowSignsGapX * enemyHand;
		obj = Instantiate (ShowSignsForSkill, pos, Quaternion.identity) as GameObject;
		obj.name = "ShowSignsForSkill";
		isSkillFix = true;
	}

	/// <summary>
	/// Removes a random alive enemy card and lowers the remaining count. If it was this round's
	/// chosen card, the Fix marker is dropped and a new card is picked.
	/// </summary>
	public void playerSkillErase(){
		//skill:butterfly
		GameObject obj;
		int[] aliveNum = new int[5];
		int aliveCount = 0;
		for (int i = 0; i < 5; i++) {
			if (enemyCardAlive [i]) {
				aliveNum [aliveCount] = i;
				aliveCount++;
			}
		}
		int aliveHand = Random.Range (0, aliveCount);
		obj = GameObject.Find ("EnemyCard" + aliveNum[aliveHand]);
		Destroy (obj);
		enemyCardAlive [aliveNum[aliveHand]] = false;
		enemyCardNum--;
		if (aliveNum[aliveHand] == enemyHand) {
			if (isSkillFix == true) {
				obj = GameObject.Find ("ShowSignsForSkill");
				Destroy (obj);
				isSkillFix = false;
			}
			SetEnemyHand ();
		}
		Debug.Log("playerSkillErase:enemyhand:" + aliveNum[aliveHand]);
	}

	/// <summary>
	/// Revives one random spent player card. It looks for a "Card"+i object whose BattleCardClick
	/// is not alive, marks it alive, turns off its shadow flag and destroys its "CardShadow"
	/// object.
	/// </summary>
	public void playerSkillAgain(){
		//skill trophy
		GameObject obj;
		int[] SelectCardNum = new int[5];
		int SelectCardCount = 0;
		for (int i = 0; i < 5; i++) {
			obj = GameObject.Find("Card" + i);
			if(obj != null && obj.GetComponent<BattleCardClick>().isCardAlive == false){
				SelectCardNum[SelectCardCount] = i;
				SelectCardCount++;
			}
		}
		int aliveNum = Random.Range (0, SelectCardCount);
		obj = GameObject.Find ("Card" + SelectCardNum [aliveNum]);
		obj.GetComponent<BattleCardClick> ().isCardAlive = true;
		//isShadow
		obj.GetComponent<BattleCardClick> ().isShadow = false;
		//CardShadow
		obj = GameObject.Find ("CardShadow" + SelectCardNum [aliveNum]);
		Destroy(obj);
	}

	/// <summary>
	/// Puts a BigX on a random alive, unmarked enemy slot, but only when at least two such slots
	/// exist. While the marked slot is the chosen card, it drops any Fix marker and picks again
	/// through SetEnemyHand.
	/// </summary>
	public void playerSkillDontUse(){
		//skill:bigx
		Debug.Log("playerSkillDontUse:enemyhand:" + enemyHand);
		int[] canUseBigXNum = new int[5];
		int canUseBigXCount = 0;
		for (int i = 0; i < 5; i++) {
			if (enemyCardAlive [i] && GameObject.Find ("BigX" + i) == false) {
				canUseBigXNum [canUseBigXCount] = i;
				canUseBigXCount++;
			}
		}
		if (canUseBigXCount <= 1) {
			//nothing to do
		} else {
			int usebigXhand = Random.Range (0, canUseBigXCount);
			GameObject obj;
			Vector3 pos = BigXDefaultPos;
			pos.x = pos.x + ShowSignsGapX * canUseBigXNum [usebigXhand];
			obj = Instantiate (BigX, pos, Quaternion.identity)as GameObject;
			obj.name = "BigX" + canUseBigXNum [usebigXhand];
			while (canUseBigXNum [usebigXhand] == enemyHand) {
				if (isSkillFix == true) {
					obj = GameObject.Find ("ShowSignsForSkill");
					Destroy (obj);
					isSkillFix = false;
				}
				SetEnemyHand ();
			}
			isSkillBigX = true;
		}
	}

	public void playerSkillReset(){
		//skill:reset
		Debug.Log("playerSkillReset:enemyhand:" + enemyHand);
		// The reset waits in Update until no cut-in is playing.
		isSkillReset = true;
	}

	/// <summary>
	/// Picks a random alive enemy slot, marks it with a Change object and moves its hand by 1 or 2
	/// mod 3, so the new hand always differs; for example old 2 with change 2 gives 1. The result
	/// state reads the new hand if this slot is the chosen card.
	/// </summary>
	public void playerSkillChange(){
		//skill:change
		Debug.Log("playerSkillChange:enemyhand:" + enemyHand);
		int oldhand;
		int changehand;
		GameObject obj;

		int[] canChangeHand = new int[5];
		int canChangeCount = 0;
		for (int i = 0; i < 5; i++) {
			if (enemyCardAlive [i]) {
				canChangeHand [canChangeCount] = i;
				canChangeCount++;
			}
		}
		int changeHandNum = Random.Range (0, canChangeCount);
		Vector3 pos = ShowSignsDefaultPos;
		pos.x = pos.x + ShowSignsGapX * canChangeHand [changeHandNum];
		obj = Instantiate (Change, pos, Quaternion.identity)as GameObject;
		obj.name = "Change" + canChangeHand [changeHandNum];
		isSkillChange = true;
		oldhand = enemyCardHand [canChangeHand [changeHandNum]];
		changehand = Random.Range (1, 3);
		enemyCardHand [canChangeHand[changeHandNum]] = (changehand + oldhand) % 3;
		Debug.Log ("Change:" + oldhand + "->" + enemyCardHand [canChangeHand [changeHandNum]] + "(changehand=" + changehand);
		obj = GameObject.Find ("EnemyCard" + canChangeHand [changeHandNum]);
		obj.GetComponent<SpriteRenderer> ().sprite = EnemySprite [enemyCardHand [canChangeHand [changeHandNum]]];
	}

	/// <summary>
	/// Index 6 uses the star skybox and every other index uses the normal one. The object named
	/// "9ground" is then moved to pos[i].
	/// </summary>
	public void ChangeBGforBattle(int i){
		Debug.Log ("ChangeBG:" + i);
		if (i == 6) {
			RenderSettings.skybox = starskybox;
		} else {
			RenderSettings.skybox = skybox;
		}
		BackGround = GameObject.Find("9ground");
		BackGround.transform.localPosition = pos[i];
	}

	/// <summary>
	/// Returns the first deck slot from 0 to 4 whose stored value is 0, or 99 when none is empty;
	/// the callers only use results from 1 to 4.
	/// </summary>
	int FindEmptyDeck(){
		int tmp;
		int EmptyNum = 99;
		bool isSetEmptyNum = false;
		for (int i = 0; i < 5; i++) {
			tmp = PlayerPrefs.GetInt ("deck" + i, 0);
			Debug.Log ("FindEmptyDeck:i" + i + "num" + tmp);
			if (tmp == 0) {
				Debug.Log ("SetEmptyDeckNum:" + i);
				if (isSetEmptyNum == false) {
					EmptyNum = i;
					isSetEmptyNum = true;
				}
			}
		}
		Debug.Log ("FindEmptyDeck:" + EmptyNum);
		return EmptyNum;
	}
}
