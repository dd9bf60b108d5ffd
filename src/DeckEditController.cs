/*
 * Holds the selected slot and the card numbers of the five slots, and writes a chosen card into
 * the selected slot.
 */
using UnityEngine;

public class DeckEditController : MonoBehaviour {

	public int selectedDeckNum;
	public int[] deck = new int[5];//デッキの枚数
	public bool isSelected;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void SetDeck (int cardnum){
		GameObject Deck;
		int resetCard;
		// Example: slot 2 holds card 7 and card 4 is chosen; deck[2] and the key "deck2" become 4,
		// slot 2 shows card 4, and Card7 leaves the deck. An empty slot has no "Card0" object, so
		// nothing is cleared.
		resetCard = deck [selectedDeckNum];
		deck [selectedDeckNum] = cardnum;
		PlayerPrefs.SetInt ("deck" + selectedDeckNum, cardnum);
		PlayerPrefs.Save ();
		Deck = GameObject.Find ("/DeckCanvas/Deck" + selectedDeckNum);
		Deck.GetComponent <DeckController> ().SetCardNum (cardnum);
		Deck = GameObject.Find ("/Canvas/Scroll View/Viewport/Content/Card" + resetCard);
		if (Deck) {
			Deck.GetComponent <CardController> ().isInDeck = false;
		}
		isSelected = false;
	}

	public void SetSelectDeckNum(int num){
		int befor = selectedDeckNum;
		selectedDeckNum = num;
		// Clicking the same slot again flips isSelected; clicking another slot first clears the
		// old slot's highlight.
		if(befor == selectedDeckNum){
			if(isSelected){
				isSelected = false;
			}else{
				isSelected = true;
			}
		}else{
			GameObject Deck;
			Deck = GameObject.Find ("/DeckCanvas/Deck" + befor);
			Deck.GetComponent <DeckController> ().SetIsSelectedFalse ();	
			isSelected = true;
		}
	}
}
