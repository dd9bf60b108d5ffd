/*
 * Picks a sprite for this UI image from its parent's name, Card1 to Card21. For cards 1 to 6 the
 * saved rarity decides: above 4 gives element 0, exactly 4 gives an element set by the card's
 * pair, and anything lower gives element 6. Cards 7 to 21 get fixed elements, and a parent with
 * any other name leaves the sprite unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class Skill : MonoBehaviour {

	GameObject _parent;

	// Use this for initialization
	public Sprite[] CardSprite = new Sprite[7];
	void Start () {
		// transform.parent must not be null here.
		_parent = transform.parent.gameObject;
		Debug.Log("Parent:"+_parent.name);

		switch (_parent.name) {
		case "Card1":
			// rare is declared in this case and reused by the later cases, since all switch
			// sections share one scope.
			int rare = PlayerPrefs.GetInt ("card1",0);
			// At rarity 4 the pair 1 and 2 uses element 3, the pair 3 and 4 element 2, and the
			// pair 5 and 6 element 5. A first pick saved at 5 gives element 0; a later pick at 3
			// gives element 6.
			if(rare>4){GetComponent<Image>().sprite = CardSprite [0];}
			else if(rare>3){GetComponent<Image>().sprite = CardSprite [3];}
			else{GetComponent<Image>().sprite = CardSprite [6];}
			break;
		case "Card2":
			 rare = PlayerPrefs.GetInt ("card2",0);
			if(rare>4){GetComponent<Image>().sprite = CardSprite [0];}
			else if(rare>3){GetComponent<Image>().sprite = CardSprite [3];}
			else{GetComponent<Image>().sprite = CardSprite [6];}
			break;
		case "Card3":
			 rare = PlayerPrefs.GetInt ("card3",0);
			if(rare>4){GetComponent<Image>().sprite = CardSprite [0];}
			else if(rare>3){GetComponent<Image>().sprite = CardSprite [2];}
			else{GetComponent<Image>().sprite = CardSprite [6];}
			break;
		case "Card4":
			rare = PlayerPrefs.GetInt ("card4",0);
			if(rare>4){GetComponent<Image>().sprite = CardSprite [0];}
			else if(rare>3){GetComponent<Image>().sprite = CardSprite [2];}
			else{GetComponent<Image>().sprite = CardSprite [6];}
			break;
		case "Card5":
			rare = PlayerPrefs.GetInt ("card5",0);
			if(rare>4){GetComponent<Image>().sprite = CardSprite [0];}
			else if(rare>3){GetComponent<Image>().sprite = CardSprite [5];}
			else{GetComponent<Image>().sprite = CardSprite [6];}
			break;
		case "Card6":
			 rare = PlayerPrefs.GetInt ("card6",0);
			if(rare>4){GetComponent<Image>().sprite = CardSprite [0];}
			else if(rare>3){GetComponent<Image>().sprite = CardSprite [5];}
			else{GetComponent<Image>().sprite = CardSprite [6];}



			break;
		// Cards 7 to 21 ignore the saved rarity.
		case "Card7":
			GetComponent<Image>().sprite = CardSprite [6];
			break;
		case "Card8":
			GetComponent<Image>().sprite = CardSprite [6];
			break;
		case "Card9":
			GetComponent<Image>().sprite = CardSprite [2];
			break;
		case "Card10":
			GetComponent<Image>().sprite = CardSprite [3];
			break;
		case "Card11":
			GetComponent<Image>().sprite = CardSprite [4];
			break;
		case "Card12":
			GetComponent<Image>().sprite = CardSprite [6];
			break;
		case "Card13":
			GetComponent<Image>().sprite = CardSprite [6];
			break;
		case "Card14":
			GetComponent<Image>().sprite = CardSprite [5];
			break;
		case "Card15":
			GetComponent<Image>().sprite = CardSprite [1];
			break;
		case "Card16":
			GetComponent<Image>().sprite = CardSprite [6];
			break;
		case "Card17":
			GetComponent<Image>().sprite = CardSprite [4];
			break;
		case "Card18":
			GetComponent<Image>().sprite = CardSprite [6];
			break;
		case "Card19":
			GetComponent<Image>().sprite = CardSprite [6];
			break;
		case "Card20":
			GetComponent<Image>().sprite = CardSprite [6];
			break;
		case "Card21":
			GetComponent<Image>().sprite = CardSprite [6];
			break;





		}
	}

}
