/*
 * Builds the battle hand from the saved deck and keeps the card and skill objects in step with a
 * shared game state. Start reads the deck once, then calls SetGameState(BattleCardSelect). That
 * sets the static GameState and BattleManager.GameState and passes the state to each "Card" and
 * "Skill" object. The static helpers find cards by their "Card"+index names, looping up to
 * decknum.
 */
using UnityEngine;

public class CardManager : MonoBehaviour {
	public GameObject Card;
	public GameObject Skill;
	
	private Sprite CardImgSprite;
	
	//GameState
	private const int BattleCardSelect = 4;
	private const int BattleFinalSelect = 5;
	private const int BattleResult = 6;
	private const int BattleEnd = 7;
	public static int GameState = 99;
	
	//DeckEditor
	//cs
	private bool isDeckRead;
	private int[] deck = new int[5];
	/// <summary>
	/// Number of filled deck slots counted by ReadDeck. It is static so the static helpers can loop
	/// over it.
	/// </summary>
	private static int decknum; //getresource
	private static int maxdecknum = 5;
	
	/// <summary>
	/// Holds the card object for each slot; it is replaced by the skill button when one is made.
	/// </summary>
	private GameObject[] tmp = new GameObject[5];
	
	private int[] rare = new int[5];
	
	//image/Card
	public Sprite[] CardSprite = new Sprite[21]; 
	private string[] CardFileName = new string[21] {"card01_himawari","card02_sakura","card03_scorpion", "card04_canser", "card05_diamond", "card06_emerald", "card07_tulip", "card08_ivy", "card09_delphinium", "card10_higanbana", "card11_snake", "card12_aquarius", "card13_sheep", "card14_libra", "card15_tigereye", "card16_sapphire", "card17_aio", "card18_aquamarine", "card19_tartetatin", "card20_gateau", "card21_shortcake"};


	// Use this for initialization
	void Start () {
		//一度だけデッキを読んでくる
		if(isDeckRead == false){
			ReadDeck();	
		}
		
		SetGameState(BattleCardSelect);
			
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	//マネージャで一度だけ読みだす
	public void ReadDeck (){
		Debug.Log("ReadDeck");
		// Each filled slot gets a card at x = -0.75 + 0.3 × slot. A card with rarity above 3 also
		// gets a skill button 0.27 higher, and erase is added above rarity 4.
		decknum = 0;
		for(int i = 0; i < maxdecknum; i++){
			deck[i] = PlayerPrefs.GetInt ("deck"+i, 0);
			Debug.Log("deck" + i + "card no." + deck[i]);
			rare[i] = PlayerPrefs.GetInt ("card"+deck[i], 0);
			
			if(deck[i] > 0){
				tmp[i] = (GameObject)Instantiate(Card, new Vector3(-0.75f + 0.3f*i, 0.66f, 0.0f), Quaternion.identity);
				tmp[i].transform.localScale = new Vector3(0.08f, 0.08f, 0.08f);
				tmp[i].GetComponent<SpriteRenderer>().sprite = CardSprite[deck[i] - 1];
				tmp[i].GetComponent<BattleCardClick>().SetCardNum(deck[i]);
				tmp[i].GetComponent<BattleCardClick>().SetDeckNum(i);
				tmp[i].GetComponent<BattleCardClick>().SetGameState(BattleCardSelect);
				tmp[i].name = "Card" + i;
				
				//生きているカードとしておく
				tmp[i].GetComponent<BattleCardClick>().SetisCardAlive(true);
				
				//一旦RareDontDeleteからRareを取り出せている
				if(rare[i] > 3){
					//スキルを求める
					tmp[i] = (GameObject)Instantiate(Skill, new Vector3(-0.75f + 0.3f*i, 0.93f, 0.0f), Quaternion.identity);
					tmp[i].GetComponent<CardSkill>().SetCardSkill(deck[i]);//SkillCsvに対応した番号が入っている
																 //SetCardSkillMessageでそれぞれに対応する images/Messageを走査する
					tmp[i].GetComponent<CardSkill>().SetDeckNum(i);
					
					//スキルボタンに名前
					tmp[i].name = "Skill" + i;

					if(rare[i] > 4){
						tmp[i].GetComponent<CardSkill>().SetCardSkillErase();
					}
				}
				
				decknum ++;
			}
		}
		
		isDeckRead = true;
	}
	
	/// <summary>
	/// num is a 0-based index into CardFileName, unlike the card numbers from 1 that deck holds.
	/// </summary>
	private Sprite GetCardImgfromResource(int num){
		//Assets/Resouces/Image/card01_himawari
		//Resources.Loadにはassetバックの名前は要らない、代わりに含まれていればサブフォルダを入れる、そのため単にImageにする
		//さらに拡張子も必要ない
		//Load<Sprite>
	
		Sprite card = Resources.Load<Sprite>("Image/"+ CardFileName[num]);
		
		return card;
	}
	
	//static メソッドでないと　ゲームオブジェクトの名前変更出来ない
	public static void DeSelectCard(int CardNum){
		
		// Clears the selection on every counted card whose number differs from CardNum, which
		// leaves the chosen card selected.
		Debug.Log("DeSelectCard:" + CardNum + "decknum=" + decknum);
		
		for(int i = 0; i < decknum; i++){
			GameObject g = GameObject.Find("Card" + i);
			int n = g.GetComponent<BattleCardClick>().GetCardNum();
			Debug.Log("i:" + i + " n:" + n);
			if(n != CardNum){
				Debug.Log("isCardSelected=false");
				//選ばれたカード以外を変更
				g.GetComponent<BattleCardClick>().SetisCardSelected(false);
			}
		}
			
	}
	
	public static void ResetSelectCard(){
			for(int i = 0; i < decknum; i++){
				GameObject g = GameObject.Find("Card" + i);
				g.GetComponent<BattleCardClick>().SetisCardSelected(false);
			}
	}
	
	//CardSystemで対戦シーンに入ったことをマネージャが知る
	public static void SetGameState(int g){
		GameState = g;
		BattleManager.GameState = g;
		for(int i = 0; i < decknum; i++){
			GameObject obj = GameObject.Find("Card" + i);
			
			// Skill buttons exist only for cards of high rarity, so a missing object is skipped.
			if(obj != null){
					obj.GetComponent<BattleCardClick>().SetGameState(g);
			}
			
			obj = GameObject.Find("Skill" + i);
			
			if(obj != null){
					obj.GetComponent<CardSkill>().SetGameState(g);
			}
		}
	}
	
	public static int ReturnDeckNum(){
		return decknum;
	}

}
