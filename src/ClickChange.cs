/*
 * Puts a clicked card into the deck slot picked through ClickAction.Ban and saves the deck to
 * PlayerPrefs. Each click first turns the object name "Card1" to "Card21" into the number 1 to 21
 * in the static CardBan. On a single click, that number is refused if any of the five slots
 * already holds it. Otherwise the slot's Image takes this card's sprite, "deck" plus the slot
 * index stores the number, CardNum is saved under a per-slot key, and
 * FirstCardManager.isMouseClicked is set. The slot numbers CardBanV to CardBanZ are statics shared
 * by every card.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ClickChange : MonoBehaviour, IPointerClickHandler
{
    private const int Guu = 0;
    private const int Tyoki = 1;
    private const int Paa = 2;

    /// <summary>
    /// CardNum stays 0 until this is called, and it is the value saved under the per-slot keys;
    /// CardBan comes from the object name instead.
    /// </summary>
    public void SetCardNum(int n)
    {
        CardNum = n;
    }

    public int GetCardNum()
    {
        Debug.Log("GetCardNum" + CardNum);
        return CardNum;
    }

    /// <summary>
    /// Because this is static, clicking an object whose name matches no case keeps the number from
    /// the previous click.
    /// </summary>
    public static int CardBan;
    /// <summary>
    /// Slot contents for deck0 to deck4, loaded in Start. A slot never saved reads as 0, which no
    /// card number matches.
    /// </summary>
    public static int CardBanV;
    public static int CardBanW;
    public static int CardBanX;
    public static int CardBanY;
    public static int CardBanZ;
    private int CardNum = 0;

    public GameObject DragCard;
    public GameObject deck0;
    public GameObject deck1;
    public GameObject deck2;
    public GameObject deck3;
    public GameObject deck4;
    /// <summary>
    /// One Guu, Tyoki or Paa value per card in card number order: card 1 is Paa, card 3 is Tyoki
    /// and card 5 is Guu.
    /// </summary>
    int[] CardHand = new int[]{Paa, Paa, Tyoki, Tyoki, Guu, Guu, Paa, Paa, Paa, Paa, Tyoki, Tyoki, Tyoki, Tyoki,
        Guu, Guu, Guu, Guu, Guu, Tyoki, Paa };
    GameObject[] tmp = new GameObject[21];

	// Use this for initialization
	void Start ()
    {
        // GameObject.Find returns only active objects, so these slots must be active when the card
        // starts.
        DragCard = GameObject.Find("DragCard");
        deck0 = GameObject.Find("Deck0");
        deck1 = GameObject.Find("Deck1");
        deck2 = GameObject.Find("Deck2");
        deck3 = GameObject.Find("Deck3");
        deck4 = GameObject.Find("Deck4");

        // Every card instance runs this, so each re-reads the same five saved slots into the
        // shared statics.
        CardBanV = PlayerPrefs.GetInt("deck" + 0, 0);
        CardBanW = PlayerPrefs.GetInt("deck" + 1, 0);
        CardBanX = PlayerPrefs.GetInt("deck" + 2, 0);
        CardBanY = PlayerPrefs.GetInt("deck" + 3, 0);
        CardBanZ = PlayerPrefs.GetInt("deck" + 4, 0); 
	}
	
	public void OnPointerClick(PointerEventData eventData)
    {
        // CardBan is set on every click, including a second click that the clickCount check below
        // then ignores.
        switch (gameObject.name)
        {
            case "Card1":
                CardBan = 1;
                break;
            case "Card2":
                CardBan = 2;
                break;
            case "Card3":
                CardBan = 3;
                break;
            case "Card4":
                CardBan = 4;
                break;
            case "Card5":
                CardBan = 5;
                break;
            case "Card6":
                CardBan = 6;
                break;
            case "Card7":
                CardBan = 7;
                break;
            case "Card8":
                CardBan = 8;
                break;
            case "Card9":
                CardBan = 9;
                break;
            case "Card10":
                CardBan = 10;
                break;
            case "Card11":
                CardBan = 11;
                break;
            case "Card12":
                CardBan = 12;
                break;
            case "Card13":
                CardBan = 13;
                break;
            case "Card14":
                CardBan = 14;
                break;
            case "Card15":
                CardBan = 15;
                break;
            case "Card16":
                CardBan = 16;
                break;
            case "Card17":
                CardBan = 17;
                break;
            case "Card18":
                CardBan = 18;
                break;
            case "Card19":
                CardBan = 19;
                break;
            case "Card20":
                CardBan = 20;
                break;
            case "Card21":
                CardBan = 21;
                break;
        }
        
        if (eventData.clickCount == 1)
        {
            // Ban values outside 1 to 5 match no case, so nothing is placed.
            switch (ClickAction.Ban)
            {
                case 1:
                    // Duplicate check: if slot 1 holds 3 and slot 3 holds 7, clicking Card7 here
                    // fails CardBanV, matches CardBanX, logs "v+x" and changes nothing. Clicking
                    // the card already in this slot matches CardBanV and is refused too.
                    if (CardBan == CardBanV)
                    {
                        Debug.Log("v+v");
                    }
                    else if (CardBan == CardBanW)
                    {
                        Debug.Log("v+w");
                    }
                    else if (CardBan == CardBanX)
                    {
                        Debug.Log("v+x");
                    }
                    else if (CardBan == CardBanY)
                    {
                        Debug.Log("v+y");
                    }
                    else if (CardBan == CardBanZ)
                    {
                        Debug.Log("v+z");
                    }
                    else
                    {
                        // The slot shows this card's sprite, SetDeck saves the number, and the
                        // static is updated so later duplicate checks see it.
                        deck0.GetComponent<Image>().sprite = GetComponent<Image>().sprite;
                        SetDeck(0, CardBan);
                        CardBanV = CardBan;

                         // The saved value is CardNum, which GetCard hands on through SetCardNum.
                         PlayerPrefs.SetInt("firstcard", CardNum);
                        PlayerPrefs.Save();

                        FirstCardManager.isMouseClicked = true;
                    }
                    break;
                case 2:
                    if (CardBan == CardBanV)
                    {
                        Debug.Log("w+v");
                    }
                    else if (CardBan == CardBanW)
                    {
                        Debug.Log("w+w");
                    }
                    else if (CardBan == CardBanX)
                    {
                        Debug.Log("w+x");
                    }
                    else if (CardBan == CardBanY)
                    {
                        Debug.Log("w+y");
                    }
                    else if (CardBan == CardBanZ)
                    {
                        Debug.Log("w+z");
                    }
                    else
                    {
                        deck1.GetComponent<Image>().sprite = GetComponent<Image>().sprite;
                        SetDeck(1, CardBan);
                         CardBanW = CardBan;

                         // Each slot saves CardNum under its own key: "firstcard", "secondcard",
                         // "thirdcard", "fourcard" and "fivcard".
                         PlayerPrefs.SetInt("secondcard", CardNum);
                         PlayerPrefs.Save();

                         FirstCardManager.isMouseClicked = true;
                    }
                    break;
                case 3:
                    if (CardBan == CardBanV)
                    {
                        Debug.Log("x+v");
                    }
                    else if (CardBan == CardBanW)
                    {
                        Debug.Log("x+w");
                    }
                    else if (CardBan == CardBanX)
                    {
                        Debug.Log("x+x");
                    }
                    else if (CardBan == CardBanY)
                    {
                        Debug.Log("x+y");
                    }
                    else if (CardBan == CardBanZ)
                    {
                        Debug.Log("x+z");
                    }
                    else
                    {
                        deck2.GetComponent<Image>().sprite = GetComponent<Image>().sprite;
                        SetDeck(2, CardBan);
                        CardBanX = CardBan;

                        PlayerPrefs.SetInt("thirdcard", CardNum);
                        PlayerPrefs.Save();

                        FirstCardManager.isMouseClicked = true;
                    }
                    break;
                case 4:
                    if (CardBan == CardBanV)
                    {
                        Debug.Log("y+v");
                    }
                    else if (CardBan == CardBanW)
                    {
                        Debug.Log("y+w");
                    }
                    else if (CardBan == CardBanX)
                    {
                        Debug.Log("y+x");
                    }
                    else if (CardBan == CardBanY)
                    {
                        Debug.Log("y+y");
                    }
                    else if (CardBan == CardBanZ)
                    {
                        Debug.Log("y+z");
                    }
                    else
                    {
                        deck3.GetComponent<Image>().sprite = GetComponent<Image>().sprite;
                        SetDeck(3, CardBan);
                        CardBanY = CardBan;

                        PlayerPrefs.SetInt("fourcard", CardNum);
                        PlayerPrefs.Save();

                        FirstCardManager.isMouseClicked = true;
                    }
                    break;
                case 5:
                    if (CardBan == CardBanV)
                    {
                        Debug.Log("z+v");
                    }
                    else if (CardBan == CardBanW)
                    {
                        Debug.Log("z+w");
                    }
                    else if (CardBan == CardBanX)
                    {
                        Debug.Log("z+x");
                    }
                    else if (CardBan == CardBanY)
                    {
                        Debug.Log("z+y");
                    }
                    else if (CardBan == CardBanZ)
                    {
                        Debug.Log("z+z");
                    }
                    else
                    {
                        deck4.GetComponent<Image>().sprite = GetComponent<Image>().sprite;
                        SetDeck(4, CardBan);
                        CardBanZ = CardBan;

                        PlayerPrefs.SetInt("fivcard", CardNum);
                        PlayerPrefs.Save();

                        // Only the fifth slot also copies CardNum into FirstCardManager.thirdCard.
                        FirstCardManager.thirdCard = CardNum;

                        FirstCardManager.isMouseClicked = true;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Keeps the highest value seen: with 2 stored under "card" plus n, r = 5 writes 5, while r = 1
    /// leaves 2. A missing key reads as 0.
    /// </summary>
    private void SaveCard(int n, int r)
    {
        int tmp =0;
        tmp = PlayerPrefs.GetInt("card" + n, 0);
        if (tmp < r)
        {
            PlayerPrefs.SetInt("card" + n, r);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Writes and saves at once, so the slot is on disk even if the scene ends right after the
    /// click.
    /// </summary>
    private void SetDeck(int decknum, int cardnum)
    {
        PlayerPrefs.SetInt("deck" + decknum, cardnum);
        PlayerPrefs.Save();
    }

    
}
