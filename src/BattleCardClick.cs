using UnityEngine;

/// <summary>
/// Player's card in the battle: the first click selects it, a click on the selected card plays it.
/// </summary>
public class BattleCardClick : MonoBehaviour {

	const int BattleCardSelect = 4;
	const int BattleFinalSelect = 5;
	const int BattleResult = 6;
	const int BattleEnd = 7;
	const int BattleSkillSelect = 8;

	/// <summary>
	/// 99 matches none of the battle states until SetGameState is called.
	/// </summary>
	private int GameState = 99;

	int CardNum;
	int DeckNum;
	/// <summary>
	/// Hand per card number, indexed by CardNum - 1, the same table as CardClick and DeckCard.
	/// </summary>
	int[] CardHand = new int[]{2,2,1,1,0,0,2,2,2,2,1,1,1,1,0,0,0,0,0,1,2};

	public bool isCardSelected;
	public bool isCardAlive; // カードが生きているかどうか
	public bool isShadow;

	public GameObject CardShadow;
	public GameObject OKButton;
	GameObject OKobj;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// 使ったカードに一度だけ影をつける
		if (!isCardAlive && !isShadow) {
			Vector3 pos = transform.position;
			pos.z -= 0.01f;
			GameObject obj = Instantiate(CardShadow, pos, Quaternion.identity) as GameObject;
			obj.name = "CardShadow" + DeckNum;
			isShadow = true;
		}
	}

	void OnMouseDown(){
		Debug.Log("BattleCardClick:" + DeckNum + " CardNum:" + CardNum + " isCardSelected:" + isCardSelected);
		if (isCardAlive && BattleManager.GameState == BattleCardSelect) {
			if (!isCardSelected) {
				//選ばれたカード以外の選択を外す
				isCardSelected = true;
				CardManager.DeSelectCard(CardNum);
				Vector3 pos = transform.position;
				pos.z -= 0.02f;
				OKobj = Instantiate(OKButton, pos, Quaternion.identity) as GameObject;
				OKobj.name = "OK" + DeckNum;
			} else {
				//選ばれているカードを出す
				BattleManager.SetPlayerHand(CardHand[CardNum - 1]);
				isCardAlive = false;
				SetisCardSelected(false);
				CardManager.SetGameState(BattleManager.BattleResult);
			}
		}
	}

	public void SetCardNum(int n){
		CardNum = n;
	}
	public int GetCardNum(){
		return CardNum;
	}
	public void SetDeckNum(int n){
		DeckNum = n;
	}
	public void SetGameState(int n){
		GameState = n;
	}
	public void SetisCardAlive(bool t){
		isCardAlive = t;
	}
	public void SetisCardSelected(bool t){
		isCardSelected = t;
		if (!t) {
			Destroy(OKobj);
		}
	}
}
