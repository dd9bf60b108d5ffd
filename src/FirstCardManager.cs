/*
 * Runs the starter-card picks as a state machine in GameState, a static shared with CardClick.
 * Start clears the saved card, story and deck keys, places six cards and waits in TutorialMessage,
 * where Update does nothing until GameState is changed from outside this class. When CardClick
 * raises isMouseClicked in a pick state, the cards on screen are destroyed. After the first two
 * picks it goes back to TutorialMessage, and after the third to AllCardsPicked, which shows the
 * saved deck and returns to the tutorial message after one second. isCardPlaced makes each
 * placement happen once per state.
 */
using UnityEngine;

public class FirstCardManager : MonoBehaviour
{
	/// <summary>
	/// 99 matches no case, so Update stays idle until Start sets a state.
	/// </summary>
	public static int GameState = 99;

	public const int PickFirstCard = 0;
	public const int PickSecondCard = 1;
	public const int PickThirdCard = 2;
	public const int AllCardsPicked = 3;
	public const int TutorialMessage = 60;

	public int cardmaxnum = 6;

	public GameObject Card;
	public Sprite[] CardSprite = new Sprite[6];
	/// <summary>
	/// Holds the cards now on screen so DestroyCard can remove them.
	/// </summary>
	GameObject[] tmp = new GameObject[6];

	public static bool isMouseClicked;
	bool isCardPlaced;

	public static int firstCard;
	public static int secondCard;
	public static int thirdCard;
	public static bool isFirstCardPicked;
	public static bool isSecondCardPicked;
	public static bool isThirdCardPicked;

	Vector3 posBoss = new Vector3 (0.5f, 0.8f, -9.2f);
	public GameObject TutorialBoss;

	float timer;
	bool setTimer;

	// Use this for initialization
	void Start ()
	{
		ResetCardData ();
		isMouseClicked = false;
		GameState = TutorialMessage; /// for Tutorial
		PlaceFirstCard ();
		isCardPlaced = true;
	}

	// Update is called once per frame
	void Update ()
	{
		// timer counts down every frame but is checked only in AllCardsPicked.
		timer -= Time.deltaTime;

		switch (GameState) {
		case TutorialMessage:

			break;
		case PickFirstCard:

			if (isMouseClicked) {
				GameState = TutorialMessage; // for Tutorial
				TutorialMessageShow ();
				DestroyCard ();
				isMouseClicked = false;
				isCardPlaced = false;
			}

			break;		
		case PickSecondCard:

			if (!isCardPlaced) {
				PlaceSecondCard ();
				isCardPlaced = true;
			}
			if (isMouseClicked) {
				GameState = TutorialMessage; // for Tutorial
				TutorialMessageShow ();
				DestroyCard ();
				isMouseClicked = false;
				isCardPlaced = false;
			}
			break;


		case PickThirdCard:

			if (!isCardPlaced) {
				PlaceThirdCard ();
				isCardPlaced = true;
			}
			if (isMouseClicked) {
				GameState = AllCardsPicked;
				DestroyCard ();
				isMouseClicked = false;
				isCardPlaced = false;
			}

			break;
		case AllCardsPicked: 
			if (!isCardPlaced) {
				ShowCard ();
				isCardPlaced = true;
			}
			// setTimer is never cleared in this class, so the one-second delay is armed only once.
			if (!setTimer) {
				timer = 1.0f;
				setTimer = true;
			}

			if (timer < 0.0f) {
				GameState = TutorialMessage; // for Tutorial
				TutorialMessageShow ();
			}
			break;
		}
	}

	void PlaceFirstCard ()
	{
		int num = 0;
		for (int i = 0; i < 3; ++i) {
			for (int j = 0; j < 2; ++j) {
				// Lays out a 3 by 2 grid: columns at x -0.5, 0 and 0.5, rows at y 1.3 and 0.7.
				// Card numbers run 1 to 6 down each column, so card 2 sits under card 1.
				tmp [num] = (GameObject)Instantiate (Card, new Vector3 (-0.5f + (0.5f * i), 1.3f - (0.6f * j), 0), Quaternion.identity);
				tmp [num].name = "Card" + num;
				tmp [num].GetComponent<SpriteRenderer> ().sprite = CardSprite [num];
				tmp [num].GetComponent<CardClick> ().SetCardNum (num + 1);
				tmp [num].GetComponent<CardClick> ().SetisCardAlive (true);
				num += 1;
			}
		}
	}

	void PlaceSecondCard ()
	{
		for (int i = 0; i < 2; ++i) {
			
			// The two cards offered depend on the pair of the first pick: 1 or 2 offers cards 3
			// and 4, 3 or 4 offers 5 and 6, and 5 or 6 offers 1 and 2.
			if(firstCard == 1 || firstCard == 2){
			// The two cards sit at x -0.4 and 0.4, both at y 1.
			tmp [i] = (GameObject)Instantiate (Card, new Vector3 (-0.4f + (0.8f * i), 1, 0), Quaternion.identity);
			tmp [i].GetComponent<SpriteRenderer> ().sprite = CardSprite [2+i];
			tmp [i].GetComponent<CardClick> ().SetCardNum (2+i + 1);
			tmp [i].GetComponent<CardClick> ().SetisCardAlive (true);
			}
			if(firstCard == 3 || firstCard == 4){
				tmp [i] = (GameObject)Instantiate (Card, new Vector3 (-0.4f + (0.8f * i), 1, 0), Quaternion.identity);
				tmp [i].GetComponent<SpriteRenderer> ().sprite = CardSprite [4+i];
				tmp [i].GetComponent<CardClick> ().SetCardNum (4+i + 1);
				tmp [i].GetComponent<CardClick> ().SetisCardAlive (true);
			}
			if(firstCard == 5 || firstCard == 6){
				tmp [i] = (GameObject)Instantiate (Card, new Vector3 (-0.4f + (0.8f * i), 1, 0), Quaternion.identity);
				tmp [i].GetComponent<SpriteRenderer> ().sprite = CardSprite [i];
				tmp [i].GetComponent<CardClick> ().SetCardNum (i + 1);
				tmp [i].GetComponent<CardClick> ().SetisCardAlive (true);
			}
			
		}
	}

	void PlaceThirdCard ()
	{
		for (int i = 0; i < 2; ++i) {
			
			// Uses the same rotation keyed on secondCard, so the third pick comes from the pair
			// after the second pick's pair.
			if(secondCard == 1 || secondCard == 2){
				tmp [i] = (GameObject)Instantiate (Card, new Vector3 (-0.4f + (0.8f * i), 1, 0), Quaternion.identity);
				tmp [i].GetComponent<SpriteRenderer> ().sprite = CardSprite [2+i];
				tmp [i].GetComponent<CardClick> ().SetCardNum (2+i + 1);
				tmp [i].GetComponent<CardClick> ().SetisCardAlive (true);
			}
			if(secondCard == 3 || secondCard == 4){
				tmp [i] = (GameObject)Instantiate (Card, new Vector3 (-0.4f + (0.8f * i), 1, 0), Quaternion.identity);
				tmp [i].GetComponent<SpriteRenderer> ().sprite = CardSprite [4+i];
				tmp [i].GetComponent<CardClick> ().SetCardNum (4+i + 1);
				tmp [i].GetComponent<CardClick> ().SetisCardAlive (true);
			}
			if(secondCard == 5 || secondCard == 6){
				tmp [i] = (GameObject)Instantiate (Card, new Vector3 (-0.4f + (0.8f * i), 1, 0), Quaternion.identity);
				tmp [i].GetComponent<SpriteRenderer> ().sprite = CardSprite [i];
				tmp [i].GetComponent<CardClick> ().SetCardNum (i + 1);
				tmp [i].GetComponent<CardClick> ().SetisCardAlive (true);
			}

			
		}

	}
	/// <summary>
	/// Runs over all six tmp slots, whatever the current state placed.
	/// </summary>
	void DestroyCard(){
		for (int i = 0; i < cardmaxnum; ++i) {
			Destroy (tmp [i]);
		}
	}

	/// <summary>
	/// Places each nonzero card from deck0 to deck4 0.5 apart from x = -0.5. They are marked not
	/// alive, so CardClick ignores clicks on them.
	/// </summary>
	void ShowCard(){
		int[] deck = new int[5];
		int[] rare = new int[5];

		Debug.Log ("ShowCard");
		for (int k = 0; k < 5; ++k) {
			deck[k] = PlayerPrefs.GetInt("deck" + k, 0);
			Debug.Log("deck" + k + "card no." + deck[k]);
			rare[k] = PlayerPrefs.GetInt("card" + deck[k], 0);

			if (deck[k] > 0) {
				tmp[k] = (GameObject)Instantiate (Card, new Vector3 (-0.5f + (0.5f * k), 1f, 0), Quaternion.identity);
				tmp[k].GetComponent<SpriteRenderer> ().sprite = CardSprite [deck[k]-1];
				tmp[k].GetComponent<CardClick> ().SetCardNum (deck[k]);
				tmp[k].name = "Card" + k;
				tmp[k].GetComponent<CardClick>().SetisCardAlive(false);
			}
		}
	}

	/// <summary>
	/// Clears card1 to card21, mainstory and deck0 to deck4, so every Start begins from a blank
	/// save.
	/// </summary>
	void ResetCardData ()
	{
		for (int i = 1; i < 22; ++i) {
			PlayerPrefs.SetInt ("card" + i, 0);
		}
		PlayerPrefs.SetInt ("mainstory", 0);
		for (int i = 0;i<5;++i){
			PlayerPrefs.SetInt ("deck"+i, 0);
		}
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// An object named TutorialMessage must exist, since Find returns null otherwise; it moves down
	/// 50 units, and a new TutorialBoss appears at posBoss.
	/// </summary>
	void TutorialMessageShow (){
		GameObject obj = GameObject.Find ("TutorialMessage");
		Vector3 v = obj.transform.position;
		v.y -= 50;
		obj.transform.position = v;


		obj = (GameObject)Instantiate (TutorialBoss, posBoss, Quaternion.identity);
		obj.name = "TutorialBoss";

	}

}
