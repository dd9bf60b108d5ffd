using UnityEngine;

/// <summary>
/// Message of the card pick tutorial. Each click while it shows hides it and moves
/// FirstCardManager on to the next pick; the click after the last pick leaves the scene.
/// </summary>
public class FirstCardTutorialMessage : MonoBehaviour {

	private int clickcount;

	public Sprite[] MessageSprite = new Sprite[4];

	public GameObject NowLoading;
	private bool isNowLoading; //連打対策　ローディング出しているか
	public string nextscene = "";

	// Use this for initialization
	void Start () {
		clickcount = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown (){
		switch(FirstCardManager.GameState){
			default:
				break;

			case FirstCardManager.TutorialMessage:
				TutorialMessageHide();

				clickcount ++;

				// MessageSprite holds 4 entries (0-3); after the last message the sprite is left unchanged.
				if(clickcount <= 3){
					gameObject.GetComponent<SpriteRenderer>().sprite = MessageSprite[clickcount];
				}

				if(clickcount == 1){
					FirstCardManager.GameState = FirstCardManager.PickFirstCard;
				}else if(clickcount == 2){
					FirstCardManager.GameState = FirstCardManager.PickSecondCard;
				}else if(clickcount == 3){
					FirstCardManager.GameState = FirstCardManager.PickThirdCard;
				}else if(clickcount == 4){
					//バトルチュートリアルへ
					if(isNowLoading == false){
						GameObject obj = (GameObject)Instantiate(NowLoading, new Vector3(0.0f, 1.0f, -9.5f), Quaternion.identity);
						obj.GetComponent<NowLoading>().nextscene = nextscene;
						isNowLoading = true;
					}
				}

				break;
		}
	}

	/// <summary>
	/// The counterpart of FirstCardManager.TutorialMessageShow: moves the message 50 up and
	/// removes the boss shown with it.
	/// </summary>
	private void TutorialMessageHide(){
		GameObject g = GameObject.Find("TutorialMessage");
		Vector3 pos = g.transform.position;
		pos.y += 50.0f;
		g.transform.position = pos;

		//一緒に消す
		g = GameObject.Find("TutorialBoss");
		Destroy(g);
	}
}
