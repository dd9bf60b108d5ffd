/*
 * Handles a click on one starter card. The shared FirstCardManager.GameState decides the action:
 * the card's rarity and deck slot go into PlayerPrefs, the pick goes into FirstCardManager's
 * static fields, and isMouseClicked is raised so the manager moves on. SetCardNum and
 * SetisCardAlive must be called first, because a card that is not alive ignores clicks.
 */
using UnityEngine;

public class CardClick : MonoBehaviour
{
	int CardNum;
	/// <summary>
	/// Indexed by CardNum - 1, so CardNum must be 1 to 21; for example, card 3 reads index 2 and
	/// gets 1, Tyoki.
	/// </summary>
	int[] CardHand = new int[]{2,2,1,1,0,0,2,2,2,2,1,1,1,1,0,0,0,0,0,1,2};
	//					1 2 3 4 5 6 7 8 9 101112131415161718192021
	const int Guu = 0;
	const int Tyoki = 1;
	const int Paa = 2;


	public bool isCardSelected;
	public bool isCardAlive; // カードが生きているかどうか

	public GameObject CardShadow;

	Vector3 defaultPos;
	Vector3 targetPos;

	// Use this for initialization
	void Start ()
	{
		defaultPos = this.transform.position;//init position is default
	
	}
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void SetCardNum(int n){
		CardNum = n;
	}
	public int GetCardNum(){
		return CardNum;
	}
	public bool GetisCardSelected(){
		return isCardSelected;
	}
	public void SetisCardSelected(bool t){
		isCardSelected = t;
	}
	public void SetisCardAlive(bool t){
		isCardAlive = t;
	}
	/// <summary>
	/// Copies the vector and moves the card there at once.
	/// </summary>
	public void SetDefaultPos(Vector3 v){
		defaultPos.x = v.x;
		defaultPos.y = v.y;
		defaultPos.z = v.z;
		this.transform.position = defaultPos;

	}
	void OnMouseDown(){
		if (isCardAlive == true)
		{
			// CardNum must already be set, since a CardNum of 0 would make the lookup index -1.
			Debug.Log ("CardNum:" + CardNum + " Hand(Guu=0,Tyoki=1,Paa=2):" + CardHand [CardNum - 1] + " isCardSelected:" + isCardSelected);

			switch(FirstCardManager.GameState){
			case FirstCardManager.PickFirstCard:

				// The first pick is saved with rarity 5 and the next two with 3; SaveCard only
				// ever raises a stored value.
				SaveCard (CardNum, 5);
				SetDeck(0,CardNum);
				PlayerPrefs.SetInt ("firstcard", CardNum);
				Storyfivesixseven ();


				PlayerPrefs.Save ();
				FirstCardManager.firstCard = CardNum;
				FirstCardManager.isMouseClicked = true;
				break;

			case FirstCardManager.PickSecondCard:

				SaveCard (CardNum, 3);
				SetDeck(1,CardNum);
				PlayerPrefs.SetInt ("secondcard", CardNum);
				Storyfivesixseven ();
				PlayerPrefs.Save ();
				FirstCardManager.secondCard = CardNum;
				FirstCardManager.isMouseClicked = true;
				break;

			case FirstCardManager.PickThirdCard:


				SaveCard (CardNum, 3);
				SetDeck(2,CardNum);
				PlayerPrefs.SetInt ("thirdcard", CardNum);
				Storyfivesixseven ();

				PlayerPrefs.Save ();
				FirstCardManager.thirdCard = CardNum;
				FirstCardManager.isMouseClicked = true;

				break;


			// Once all picks are made, a click only signals the manager.
			case FirstCardManager.AllCardsPicked:
				FirstCardManager.isMouseClicked = true;
				break;
			}
		}


	}

	/// <summary>
	/// Keeps the larger value: stored 3 with r = 5 becomes 5, while stored 5 with r = 3 stays 5.
	/// </summary>
	private void SaveCard(int n, int r)
	{
		int rare = 0;

		rare = PlayerPrefs.GetInt("card" + n, 0);
		if (rare < r)
		{
			PlayerPrefs.SetInt("card" + n, r);
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// The three picks land in deck0, deck1 and deck2 in order.
	/// </summary>
	private void SetDeck(int decknum, int cardnum)
	{
		PlayerPrefs.SetInt("deck" + decknum, cardnum);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Grows each axis by one twentieth of the gap per call and clamps at bigscale; from small 1 to
	/// big 2 it reaches 2 after 20 calls.
	/// </summary>
	void MakeCardBig(Vector3 smallscale, Vector3 bigscale){
		Vector3 s = transform.localScale;
		s.x = s.x + (bigscale.x - smallscale.x) / 20;
		if (s.x > bigscale.x) {
			s.x = bigscale.x;
		}
		s.y = s.y + (bigscale.y - smallscale.y) / 20;
		if (s.y > bigscale.y) {
			s.y = bigscale.y;
		}
		transform.localScale = s; 
	}

	/// <summary>
	/// Cards 1 to 6 set story5, story6 or story7 to 0 for the odd card of a pair and 1 for the even
	/// one; other cards leave these keys untouched.
	/// </summary>
	private void Storyfivesixseven(){
		switch (CardNum) {
		case 1:
			PlayerPrefs.SetInt ("story5", 0);
			break;
		case 2:
			PlayerPrefs.SetInt ("story5", 1);
			break;
		case 3:
			PlayerPrefs.SetInt ("story6", 0);
			break;
		case 4:
			PlayerPrefs.SetInt ("story6", 1);
			break;
		case 5:
			PlayerPrefs.SetInt ("story7", 0);
			break;
		case 6:
			PlayerPrefs.SetInt ("story7", 1);
			break;
		default:
			break;
		}
	}
}
