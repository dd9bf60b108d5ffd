/*
 * Runs the scripted rock-paper-scissors tutorial battle as a per-frame state machine on the static
 * GameState. Start lays out three enemy cards that all lose to the player's first deck card, and
 * it also spawns the player's deck. BattleTutorialMessage moves GameState forward on clicks, and
 * UseSkill with playerSkillErase removes an enemy card. The timer and setTimer fields arm a
 * one-second wait that several states share. BattleResult scores each round into point, then
 * returns to TutorialMessage or ends with a Win or Lose banner and a scene change.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BattleTutorialManager : MonoBehaviour {

	/// <summary>
	/// Index of the enemy card in play (0 to 4), not a hand value. Its hand is
	/// enemyCardHand[enemyHand], and its object is found by the name "EnemyCard"+enemyHand.
	/// </summary>
	private int enemyHand;
	/// <summary>
	/// Running score: each round adds 1 - result, so a win adds 1, a tie 0 and a loss subtracts 1.
	/// </summary>
	private int point;
	public static int playerHand;

	/// <summary>
	/// timer counts down every frame in Update whatever the state. setTimer marks the current wait
	/// as armed, and each state clears it when its wait ends so that the next wait can arm.
	/// </summary>
	private float timer;
	private bool setTimer = false;
	
	//BattleManagerから移動
	
	//GameState
	public const int BattleCardSelect = 4;
	public const int BattleFinalSelect = 5;
	public const int BattleResult = 6;
	public const int BattleEnd = 7;
	public const int BattleSkillSelect = 8;
	
	public const int TutorialMessage = 50;
	public const int TutorialSkill = 51;
	public const int TutorialWinSelect = 52;
	public const int TutorialTieSelect = 53;
	public const int TutorialStart = 54;
	public const int TutorialSkillMessage = 55;
	public const int TutorialSkillPlaying = 56;
	public const int TutorialWinFinalSelect = 57;
	public const int TutorialTieFinalSelect = 58;
	public const int TutorialEnd = 59;
	/// <summary>
	/// BattleTutorialMessage reads this each frame and sets it on clicks. 99 matches no case, so
	/// nothing runs until Start sets TutorialStart.
	/// </summary>
	public static int GameState = 99;
	
	//PlayerHand
	private const int Guu = 0;
	private const int Tyoki = 1;
	private const int Paa = 2;
	
	//Result
	private const int Win = 0;
	private const int Tie = 1;
	private const int Lose = 2;
	
	//EnemyCard
	public static int enemyCardMax = 5;
	public static int enemyCardNum = 5;
	public GameObject EnemyCard;
	private GameObject[] enemycard = new GameObject[5];
	public Sprite[] EnemySprite= new Sprite[3];
	/// <summary>
	/// Hand (0 to 2) for each enemy card slot; only the first enemyCardMax slots are filled.
	/// </summary>
	private int[] enemyCardHand = new int[5];
	private bool[] enemyCardAlive = new bool[5];
	
	//Cutin
	private Sprite CutinImgSprite;
	private Sprite CutinBgSprite;
	
	
	//E.Result
	public GameObject ResultObj;
	public Sprite[] ResultSprite = new Sprite[3];
	
	
	private bool isSetEnemyCard = false;
	private bool isSetEnemyHand = false;
	
	
	
	public GameObject NowLoading;
	private bool isNowLoading; //連打対策　ローディング出しているか
	public string nextscene = "";
	
	
	//DeckEditor
	//cs
	private bool isDeckRead;
	private int[] deck = new int[5];
	private static int decknum; //getresource
	private static int maxdecknum = 5;
	public GameObject Card;
	public GameObject Skill;
	private int[] rare = new int[5];
	
	
	//DeckEditorから移動
	private bool isShadow = false;
	private Vector3 SkillShadowPos = new Vector3(-0.75f, 0.93f, -0.1f);
	public GameObject SkillShadow;
	
	
	private bool isSkillMessage = false;
	public GameObject SkillMessage;
	private int SkillNum;
	public Sprite SkillMessageSprite; 
	
	
	private int DeckNum;
	private int CardNum;
	
	public GameObject CutinObj; //CutinImageObject
	
	//ReadDeck
	public Sprite[] CardSprite = new Sprite[6];
	
	//GetResource CutIn
	private string[] CutInCardFileName = new string[6]{"cutin_card01_himawari","cutin_card02_sakura", "cutin_card03_scorpion", "cutin_card04_canser", "cutin_card05_diamond", "cutin_card06_emerald"};
	private string[] CutInBgFileName = new string[6]{"cutin_bg_green", "cutin_bg_green", "cutin_bg_blue", "cutin_bg_blue", "cutin_bg_red", "cutin_bg_red"};
	
	// CutinSkill
	private int PlayerHandDeckNum;
	
	//Hand
	//ぐー、ちょき、ぱー
	private int[] CardHand = new int[6] {2, 2, 1, 1, 0, 0};
	
	Vector3 normalscale = new Vector3(0.08f, 0.08f, 0.08f);
	Vector3 zoomscale = new Vector3(0.09f, 0.09f, 0.09f);
	
	void Start () {
		GameState = TutorialStart;
		BattleManager.GameState = BattleManager.BattleTutorial;
		
		// Clearing every flag has to come before MakeEnemyCard, which marks the cards it creates
		// as alive.
		for(int i=0; i < 5; i++){
			enemyCardAlive[i] = false;
		}

		
		enemyCardMax = 3;
		enemyCardNum = enemyCardMax;
		
		//セットしたカードが生存していることにする
		//enemyCardAlive[i] = true;より前に処理する

		MakeEnemyCard(enemyCardNum);		
		
		SetEnemyCard();
		
		
		//DeckRead
		decknum = 0;
		if(isDeckRead == false){
			ReadDeck();
		}
		
		
		ResultObj.SetActive(false);
	
	
	
		//TutorialSkill
		SkillNum = 1;
	}
	
	void Update () {
		//インスペクタ上でタイマー確認
		timer -= Time.deltaTime;
		Debug.Log("GameState:" + GameState + " Timer:" + timer);
		
		
		switch(GameState){
			//Tutorial
			case TutorialStart:
				//1秒待つ
				if(setTimer == false){
					timer = 1.0f;
					setTimer = true;
				}
				
				if(timer < 0){
					GameState = TutorialMessage;
					setTimer = false;
				}
				break;
						
			// Entered from UseSkill, which armed a one-second timer. When the timer runs out, the
			// cut-in is removed and the next tutorial message is shown.
			case TutorialSkillPlaying:
				if(timer < 0){
					GameState = TutorialMessage;
	
					// UseSkill names the cut-in "CutIn"+DeckNum. DeckNum is never assigned in this
					// class, so it stays 0 and the name is CutIn0.
					GameObject obj = GameObject.Find("CutIn0");
					Destroy(obj);
					
					obj = GameObject.Find("TutorialMessage");
					obj.GetComponent<BattleTutorialMessage>().TutorialMessageShow();
					setTimer = false;
				}
				break;
			
			case TutorialMessage:
				// While messages show, Card0 is held at normal size each frame, which undoes the
				// zoom from TutorialWinFinalSelect.
				GameObject g = GameObject.Find("Card0");
				g.transform.localScale = new Vector3(normalscale.x, normalscale.y, normalscale.z);
				
				// These flags make the enemy layout and the enemy pick happen once per round.
				// BattleResult clears them so the next round redoes both.
				if(!isSetEnemyCard){
					SetEnemyCard();
					isSetEnemyCard = true;
				}
				
				if(!isSetEnemyHand){
					SetEnemyHand();
					isSetEnemyHand = true;
				}
				break;
				
			case TutorialEnd:
				g = GameObject.Find("Card2");
				g.transform.localScale = new Vector3(normalscale.x, normalscale.y, normalscale.z);
				break;
			case TutorialWinFinalSelect:
				g = GameObject.Find("Card0");
				g.transform.localScale = new Vector3(zoomscale.x, zoomscale.y, zoomscale.z);

				// Sets playerHand from the card in deck slot 0 on every frame. With card 1,
				// CardHand[0] is 2, so the player plays Paa.
				SetPlayerHand(CardHand[deck[0]-1]);
				PlayerHandDeckNum = 0;
				break;
			
			case TutorialTieSelect:
				g = GameObject.Find("Card0");
				g.transform.localScale = new Vector3(normalscale.x, normalscale.y, normalscale.z);
				break;
				
			case TutorialTieFinalSelect:
				g = GameObject.Find("Card2");
				g.transform.localScale = new Vector3(zoomscale.x, zoomscale.y, zoomscale.z);
				
				SetPlayerHand(CardHand[deck[2]-1]);
				PlayerHandDeckNum = 2;
				break;

			
			//対戦中のセリフが終わった時、次のルートに飛ぶ判定を残す
			case BattleCardSelect:

				//カード選択後にEnemyHandをセットするまで遅らせる
				if(!isSetEnemyHand){
					SetEnemyHand();
					isSetEnemyHand = true;
				}
				
				if(enemyCardNum <= 0){
					Debug.Log("BattleEnd");
					//player win
					if(point > 0){
						ResultObj.GetComponent<SpriteRenderer> ().sprite = ResultSprite[Win]; //play Win
					}else{
						ResultObj.GetComponent<SpriteRenderer> ().sprite = ResultSprite[Lose]; //play Lose
					}
					
					ResultObj.SetActive(true);
					
					GameState = BattleEnd;
			
					CardManager.SetGameState(BattleEnd);	
				}
				
				break;
				
			
			
			// The first frame resolves the round; one second later the played cards are settled
			// and the next state is chosen.
			case BattleResult:
				if(setTimer == false){
					timer = 1.0f;
					setTimer = true;
					
					// The two cards move to the centre, and the result is scored and shown.
					// isSetEnemyHand is cleared so that a new enemy card is picked later.
					MoveEnemyCard();
					MovePlayerCard(PlayerHandDeckNum);
					// Example: playerHand Tyoki (1) against enemy Paa (2) gives Win (0), so point
					// rises by 1.
					int result = HandResult(playerHand, enemyCardHand[enemyHand]);
					point += (1 - result);
					enemyCardNum -= 1;
					ResultObj.GetComponent<SpriteRenderer> ().sprite = ResultSprite[result]; //play result
					ResultObj.SetActive(true);
					
					isSetEnemyHand = false;
				}
				
				if(timer < 0){
					Debug.Log("point:" + point);
					ResultObj.SetActive(false);
					
					// Recomputed after the wait. playerHand and enemyHand are unchanged, so it
					// matches the first frame.
					int result = HandResult(playerHand, enemyCardHand[enemyHand]);
					
					//共通
					
					enemyCardAlive[enemyHand] = false;
				
					g = GameObject.Find("EnemyCard" + enemyHand);
					// The played enemy card stays on the board and shows the round's result sprite
					// in place of its hand.
					g.GetComponent<SpriteRenderer> ().sprite = ResultSprite[result];
					
					if(result == Win){
						Debug.Log("Win");
					}else if(result == Tie){
						Debug.Log("Tie");
					}else{
						Debug.Log("Lose");
					}
					
					
					isSetEnemyCard = false;
					
					ResetPlayerCard(PlayerHandDeckNum);
					setTimer = false;
				
				
				
					// An overall point of zero, as after one win and one loss, shows the Lose
					// banner.
					if(enemyCardNum <= 0){
						Debug.Log("BattleEnd");
						//player win
						if(point > 0){
							ResultObj.GetComponent<SpriteRenderer> ().sprite = ResultSprite[Win]; //play Win
						}else{
							ResultObj.GetComponent<SpriteRenderer> ().sprite = ResultSprite[Lose]; //play Lose
						}
						ResultObj.SetActive(true);
						
						SetEnemyCard();
						GameState = BattleEnd;
						
					}else{
						GameState = TutorialMessage;	
					}
					
				}
				break;
				
			
			case BattleEnd:
				// Once the timer runs out, setTimer is cleared and the wait re-arms on the next
				// frame, so SelectNextScene runs each second while this state lasts. isNowLoading
				// there stops a second loader from spawning.
				if(setTimer == false){
					timer = 1.0f;
					setTimer = true;	
				}
				
				if(timer < 0){
					setTimer = false;
					SelectNextScene();	
				}
				
				break;
				
			//Skill
			case BattleSkillSelect:

				break;
		}
	}
	
	/// <summary>
	/// Sets only this class's state and leaves BattleManager.GameState alone.
	/// </summary>
	public static void SetGameState(int g){
		GameState = g;
		//BattleManagerを通さなくてよい
		Debug.Log("BattleManager:SetGameState:" + g);
	}
	
	public static void SetPlayerHand(int h){
		playerHand = h;
	}
	
	/// <summary>
	/// Indices of alive slots are packed into aliveHands, and Random.Range, whose upper bound is
	/// exclusive, picks one of the first handnum entries. Example: with slots 1 and 2 alive,
	/// aliveHands starts {1, 2}, and an index of 0 or 1 selects one of them.
	/// </summary>
	private void SetEnemyHand(){
		int[] aliveHands = new int[5];
		
		int handnum = 0;
		
		for(int i = 0; i < 5; i++){
			//cardAliveだったら入れる
			if(enemyCardAlive[i] == true){
				aliveHands[handnum] = i;
				handnum++;
				
				Debug.Log("enemyCardAlive:" + i);
			}
		}
			
		int aliveHand = Random.Range(0, handnum);
		enemyHand = aliveHands[aliveHand];
		Debug.Log("enemyHand:" + enemyHand);
	}
	
	/// <summary>
	/// Returns Win (0), Tie (1) or Lose (2) from the player's side: Guu beats Tyoki, Tyoki beats
	/// Paa and Paa beats Guu.
	/// </summary>
	private int HandResult(int p, int e){
		if(p == e){
			return Tie;
		}
		
		if((p == Guu && e == Tyoki) || (p == Tyoki && e == Paa) || (p == Paa && e == Guu)){
			return Win;
		}
		
		return Lose;
	}
	
	
	//Start内のSetEnemyCardをこちらに移行
	private void MakeEnemyCard(int num){
		//deck0を読み込み
		int cardNum = PlayerPrefs.GetInt ("deck0", 0);
		// CardHand maps card number n to a hand at index n-1: cards 1 and 2 are Paa, 3 and 4
		// Tyoki, 5 and 6 Guu. Every enemy card gets the hand that loses to it. Example: deck0
		// holding card 3 gives Tyoki, so each enemy card is Paa.
		int cardhand = CardHand[cardNum - 1];
		int enemyhand; //相手のカードは反転している(じゃんけんで負けるカードをチュートリアルでは出してくる)
		
		if(cardhand == 0){
			enemyhand = Tyoki;
		}else if(cardhand == 1){
			enemyhand = Paa;
		}else{
			enemyhand = Guu;
		}
		
		Debug.Log("deck0:" + cardNum + " hand:" + cardhand);
		
		
		for(int i = 0; i < num; i++){
			enemyCardHand[i] = enemyhand;
			enemyCardAlive[i] = true;
		
			//指定
			Vector3 pos = new Vector3();
			pos.x = 0.8f - 0.22f * i; pos.y = 1.4f; pos.z = 0.0f;
			enemycard[i] = (GameObject)Instantiate(EnemyCard, pos, Quaternion.identity);
			enemycard[i].GetComponent<SpriteRenderer> ().sprite = EnemySprite[enemyCardHand[i]];
			// MoveEnemyCard, playerSkillErase and BattleResult find the card again by this name.
			// The cards sit 0.22 apart going left from x = 0.8: 0.8, 0.58, 0.36.
			enemycard[i].name = "EnemyCard" + i;
			
		}
		
	}
	
	
	//EnemyのMax Num
	private void SetEnemyCard(){
		// Puts each remaining enemy card back in its row slot at the smaller 0.06 scale, which
		// undoes the centre position and 0.08 scale set by MoveEnemyCard. Destroyed cards are
		// skipped through the null check.
		Debug.Log("SetEnemyCard:enemyCardMax:" + enemyCardMax + " Num:" + enemyCardNum);
		for(int i = 0; i < enemyCardMax; i++){
			if(enemycard[i] != null){
				Vector3 pos = enemycard[i].transform.position;
				pos.x = 0.8f - 0.22f * i; pos.y = 1.4f; 
				enemycard[i].transform.position = pos;
				enemycard[i].transform.localScale = new Vector3(0.06f, 0.06f, 0.06f);
			}
		}
	}
	
	/// <summary>
	/// Moves the chosen enemy card to (0.2, 1.1), opposite the player card that MovePlayerCard
	/// places at x = -0.2.
	/// </summary>
	private void MoveEnemyCard(){
		GameObject g = GameObject.Find("EnemyCard" + enemyHand);
		Vector3 pos = g.transform.position;
		pos.x = 0.2f; pos.y = 1.1f; 
		g.transform.position = pos;
		g.transform.localScale = new Vector3(0.08f, 0.08f, 0.08f);
	}
	
	
	//ずらしたカード自体を削除する
	private void DestroyEnemyCard(){
		GameObject g = GameObject.Find("EnemyCard" + enemyHand);
		enemyCardAlive[enemyHand] = false;
		
		Destroy(g);
	}
	
	/// <summary>
	/// Records story progress as 2 before loading, then hands the nextscene name to the spawned
	/// NowLoading object.
	/// </summary>
	void SelectNextScene () {
		PlayerPrefs.SetInt("mainstory", 2);
		PlayerPrefs.Save();
				
		if(isNowLoading == false){
			GameObject Obj = (GameObject)Instantiate(NowLoading, new Vector3(0.0f, 1.0f, -9.5f), Quaternion.identity);
			Obj.GetComponent<NowLoading>().nextscene = nextscene;
			
			isNowLoading = true;
		}
	}
	
	/// <summary>
	/// Removes the enemy card now picked, takes it off enemyCardNum and picks a new alive card for
	/// the next round.
	/// </summary>
	public void playerSkillErase(){
		
		Debug.Log ("playerSkillErase:enemyhand:" + enemyHand);
		
		GameObject g = GameObject.Find("EnemyCard" + enemyHand);
		Destroy(g);
		enemyCardAlive[enemyHand] = false;
		
		enemyCardNum --;
		SetEnemyHand();
	}
	
	/// <summary>
	/// For each of the five slots, reads the card number (0 leaves the slot empty) and its rarity.
	/// Each filled slot gets a card named "Card"+slot at x = -0.75 + 0.3 × slot, plus a skill
	/// button above it when rarity is over 3, with erase added when over 4. Example: slot 2 at
	/// rarity 5 gets a card at x = -0.15 and the erase button "Skill2".
	/// </summary>
	private void ReadDeck(){
		Debug.Log("ReadDeck");
		for(int i = 0; i < maxdecknum; i++){
			deck[i] = PlayerPrefs.GetInt ("deck"+i, 0);
			Debug.Log("deck" + i + "card no." + deck[i]);
			rare[i] = PlayerPrefs.GetInt ("card"+deck[i], 0);
			
			if(deck[i] > 0){
				GameObject tmp = (GameObject)Instantiate(Card, new Vector3(-0.75f + 0.3f*i, 0.66f, 0.0f), Quaternion.identity);
				tmp.transform.localScale = new Vector3(0.08f, 0.08f, 0.08f);
				tmp.GetComponent<SpriteRenderer>().sprite = CardSprite[deck[i] - 1];
				tmp.GetComponent<BattleCardClick>().SetCardNum(deck[i]);
				tmp.GetComponent<BattleCardClick>().SetGameState(BattleCardSelect);
				tmp.name = "Card" + i;
				
				//生きているカードとしておく
				tmp.GetComponent<BattleCardClick>().SetisCardAlive(true);
				
				//一旦RareDontDeleteからRareを取り出せている
				if(rare[i] > 3){
					//スキルを求める
					GameObject temp = (GameObject)Instantiate(Skill, new Vector3(-0.75f + 0.3f*i, 0.93f, 0.0f), Quaternion.identity);
					temp.GetComponent<CardSkill>().SetCardSkill(deck[i]);//SkillCsvに対応した番号が入っている
																 //SetCardSkillMessageでそれぞれに対応する images/Messageを走査する
					temp.GetComponent<CardSkill>().SetDeckNum(i);
					
					//スキルボタンに名前
					temp.name = "Skill" + i;
					
					//スキルとレアの両方を持っているカードの時
					if(rare[i] > 4){
						temp.GetComponent<CardSkill>().SetCardSkillErase();
					}
				}
				
				
				decknum ++;
			}
			
		}
		// Cut-in sprites follow the card in slot 0, which is the card the tutorial plays.
		CardNum = deck[0];
		GetResource(CardNum);
		
		isDeckRead = true;
	}
	
	public void ShowSkillMessage(){
		if(isSkillMessage == false){
			isSkillMessage = true;
			GameObject obj;
			
				//lv1, rareシステム
				obj = (GameObject)Instantiate(SkillMessage, new Vector3(0.0f, 1.0f, -9.0f), Quaternion.identity);
	
				obj.GetComponent<SpriteRenderer>().sprite = SkillMessageSprite;
				
				OKClick.SkillNum = SkillNum;
				OKClick.DeckNum = DeckNum;
				CancelClick.DeckNum = DeckNum;
			
		}
	}
	
	
	public void UseSkill(){
		// Skipped while another timed wait is armed. TutorialSkillPlaying is set before
		// playerSkillErase, so Update removes the cut-in one second later and then resumes the
		// messages.
		if(setTimer == false){
			
			//カットイン出す
			Debug.Log("CutIn");
			
			timer = 1.0f;
			setTimer = true;
			
			GameObject obj = (GameObject)Instantiate(CutinObj, Vector3.zero, Quaternion.identity);
			
			obj.name = "CutIn" + DeckNum;
			
			Image im = GameObject.Find("CutIn" + DeckNum + "/Canvas/CutInMask/CutInImage").GetComponent<Image>();
			im.sprite = CutinImgSprite;
			
			im = GameObject.Find("CutIn" + DeckNum + "/Canvas/CutInMask/CutInBg").GetComponent<Image>();
			im.sprite = CutinBgSprite;
			
			//Skill発動後にエネミーハンドとする(カードを出す)
			GameState = TutorialSkillPlaying;
			playerSkillErase();
			
			// The skill shadow is spawned only on the first use.
			if(isShadow == false){
				Vector3 shadowPos = new Vector3();
				shadowPos = SkillShadowPos;
				
				obj = (GameObject)Instantiate(SkillShadow, shadowPos, Quaternion.identity);
				
				isShadow = true;
			}
			
		}
	}
	
	/// <summary>
	/// cardnum counts from 1, so card 1 uses index 0 of both name arrays.
	/// </summary>
	private void GetResource(int cardnum){
		CutinImgSprite = Resources.Load<Sprite>("Image/" + CutInCardFileName[cardnum-1]);
		CutinBgSprite = Resources.Load<Sprite>("Image/" + CutInBgFileName[cardnum-1]);
	}
	
	
	//LightEffect用　再利用　Cutin終了後
	private void ResetPlayerCard(int n){
		// Returns the played card to its slot at x = -0.75 + 0.3n and normal size. Its selection
		// is cleared so it can be picked again.
		GameObject g = GameObject.Find("Card" + n);
		g.GetComponent<BattleCardClick>().SetisCardSelected(false);
		
		g.transform.position = new Vector3(-0.75f + 0.3f*n, 0.66f, -9.0f);
		g.transform.localScale = new Vector3(normalscale.x, normalscale.y, normalscale.z);
	}
	
	//自機
	private void MovePlayerCard(int n){
		GameObject g = GameObject.Find("Card" + n);
		Vector3 pos = g.transform.position;
		pos.x = -0.2f; pos.y = 1.1f; 
		g.transform.position = pos;
		g.transform.localScale = new Vector3(normalscale.x, normalscale.y, normalscale.z);
	}
}
