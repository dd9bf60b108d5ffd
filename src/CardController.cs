/*
 * Drives one card in the deck-edit list. While isInDeck is set it shows the card's shadow and its
 * 1-based deck slot. It times each press, and on a short press it puts the card into the deck slot
 * that DeckEditController has selected.
 */
using UnityEngine;

public class CardController : MonoBehaviour {

	//カードの情報
	public bool isInDeck;//デッキに入っているかどうか
	public int DeckNum;//デッキに入っている場合デッキの左から何番目か
	public int CardNum;//カードの種類(1〜n)
	public int CardSkill;//種類はAから数字が若いほど強力になる。0はよくわからない。

	//オブジェクトの参照用変数
	private GameObject Shadow;//カードの影
	private GameObject SkillShowObj;
	private GameObject DeckNumObj;//デッキの左から何番目かを表示
	private GameObject DeckEditObj;

	private bool mousedown;
	private float timer;
	private float longpressedtime = 0.5f;

	// Use this for initialization
	void Start () {
		// Start needs the children Shadow, DeckNum and SkillButton and a root object named
		// DeckEdit; Update and CardClicked use them directly.
		Shadow = this.gameObject.transform.FindChild ("Shadow").gameObject;
		DeckNumObj = this.gameObject.transform.FindChild("DeckNum").gameObject;
		SkillShowObj = this.gameObject.transform.FindChild("SkillButton").gameObject;
		DeckEditObj = GameObject.Find ("/DeckEdit");
		Debug.Log ("SkillShowObj" + SkillShowObj);
	}
	
	// Update is called once per frame
	void Update () {
		if(isInDeck){
			this.gameObject.transform.FindChild ("Shadow").gameObject.SetActive (true);
			DeckNumObj.SetActive (true);
			// DeckNum is 0-based, so slot 0 shows "1".
			DeckNumObj.GetComponent <UnityEngine.UI.Text> ().text = (DeckNum + 1).ToString ();
		}else{
			this.gameObject.transform.FindChild ("Shadow").gameObject.SetActive (false);
			DeckNumObj.SetActive (false);
		}
		if(mousedown){
			timer += Time.deltaTime;
			if(timer > longpressedtime){
				Debug.Log("LongPressed");
			}
		}
	}

	public void PointerDown(){
		mousedown = true;
		GameObject CardLongPress = GameObject.Find ("/CardLongPress");
		// Passes this card's number to the root object CardLongPress, which must exist.
		CardLongPress.GetComponent<CardLongPressController> ().CardNum = CardNum;
	}
	public void PointerUp(){
		mousedown = false;
		// timer only grows in Update while the card is held; a release within 0.5 s counts as a
		// click, a longer hold does nothing here, and either way the timer is reset.
		if(timer > longpressedtime){
		}else{
			CardClicked();
		}
		timer = 0;
	}

	//カードがクリックされた時
	public void CardClicked(){
		if(!isInDeck && DeckEditObj.GetComponent<DeckEditController>().isSelected){
			DeckEditObj.GetComponent<DeckEditController> ().SetDeck (CardNum);
			isInDeck = true;
			// SetDeck clears isSelected but leaves selectedDeckNum, so this reads the slot the
			// card was just put into.
			DeckNum = DeckEditObj.GetComponent<DeckEditController> ().selectedDeckNum;
		}
	}

	//スキル情報のYesボタンが押された時
	public void SkillShow(){
		Debug.Log ("SkillShow():SkillShowObj" + SkillShowObj);
		// CardSkill is the saved count set by CardLineUpController; skill info shows only for 4 or
		// more.
		if(CardSkill > 3){
			SkillShowObj.SetActive (true);
		}else{
			SkillShowObj.SetActive (false);
		}
	}
}
