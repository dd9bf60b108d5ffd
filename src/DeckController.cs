/*
 * Shows one deck slot in the edit screen. Start loads the slot's saved card, shows its sprite,
 * marks the matching list card as in the deck and copies the number into DeckEditController.deck.
 * Clicks toggle the slot's highlight and report the slot to DeckEditController.
 */
using UnityEngine;

public class DeckController : MonoBehaviour {

	public int decknum;
	public int cardnum;
	public bool isSelected;

	private GameObject IsSelectedObj;
	private GameObject DeckNumObj;
	private GameObject DeckEditObj;
	public Sprite[] cardsprite = new Sprite[21];

	// Use this for initialization
	void Start () {
		// A card number of 0, which is also what an unsaved key returns, means an empty slot; card
		// n uses sprite n-1.
		cardnum = PlayerPrefs.GetInt ("deck" + decknum);
		if(cardnum > 0){
			GetComponent<UnityEngine.UI.Image>().sprite = cardsprite [cardnum - 1];
		}

		if(cardnum > 0){
			// CardLineUpController names the card objects "Card" plus their number; if no such
			// object is found, nothing is marked.
			GameObject CardController = GameObject.Find ("/Canvas/Scroll View/Viewport/Content/Card" + cardnum);
			if (CardController) {
				CardController.GetComponent<CardController>().isInDeck = true;
				CardController.GetComponent<CardController>().DeckNum = decknum;
			}
		}

		IsSelectedObj = this.gameObject.transform.FindChild ("IsSelected").gameObject;
		IsSelectedObj.SetActive(false);
		DeckNumObj = this.gameObject.transform.FindChild ("DeckNum").gameObject;
		DeckNumObj.GetComponent <UnityEngine.UI.Text> ().text = (decknum + 1).ToString ();
		DeckEditObj = GameObject.Find ("/DeckEdit");
		DeckEditObj.GetComponent<DeckEditController> ().deck [decknum] = cardnum;
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void DeckClicked(){
		Debug.Log ("DeckClicked");
		if(isSelected){
			isSelected = false;
			IsSelectedObj.SetActive (false);
			// Both branches report the slot because DeckEditController does its own toggling when
			// the same slot is clicked again.
			DeckEditObj.GetComponent<DeckEditController> ().SetSelectDeckNum (decknum);
		}else{
			isSelected = true;
			IsSelectedObj.SetActive (true);
			DeckEditObj.GetComponent<DeckEditController> ().SetSelectDeckNum (decknum);
		}
	}


	public void SetIsSelectedFalse(){
		isSelected = false;
		IsSelectedObj.SetActive (false);
	}

	//デッキの情報から持ってくるカードの枚数を調べておく用の変数
	//格納するのはDeckEditController
	public void SetCardNum(int num){
		cardnum = num;
		if(cardnum > 0){
			// A number of 0 keeps the old sprite.
			GetComponent<UnityEngine.UI.Image>().sprite = cardsprite [cardnum - 1];
		}
		SetIsSelectedFalse ();
	}
}
