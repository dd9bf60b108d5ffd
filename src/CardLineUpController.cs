using UnityEngine;

public class CardLineUpController : MonoBehaviour {

	public GameObject Card;
	public Sprite[] cardsprite = new Sprite[21];
	//1.ジェシカ
	//2.ケイジ
	//3.グレイス(Gray)
	//4.タマキ
	//5.リュウ
	//6.アン
	//7.リオ
	//8.フィル
	//9.ジミー
	//10.エド
	//11.エミリー
	//12.アビー
	//13.ヴァレリー(Valerie)
	//14.キャス(C.BAS)
	//15.アビゲイル
	//16.シュカ
	//17.カイル
	//18.ショーン
	//19.ダイ
	//20.ルーク

	//確認用変数
	private int[] carddata=new int[21];

	// Use this for initialization
	void Start () {
		ReadCardData();
	}
	
	// Update is called once per frame
	void Update () {
	}

	//カードの所持数を調べて
	//初期化と画像索引を行う
	void ReadCardData(){
		GameObject Card2;
		float posx = 0f;
		// Reads keys card1 to card21 into indexes 0 to 20 of carddata and cardsprite.
		for(int i = 1;i < 22;i++){
			carddata [i - 1] = PlayerPrefs.GetInt ("card" + i,0);
			// Only cards with a count above 2 are laid out.
			if (carddata [i - 1] > 2) {
				Card2 = Instantiate (Card, new Vector3 (0f, 0f, 0f),Quaternion.identity)as GameObject;
				Card2.transform.SetParent (transform);
				Card2.GetComponent<UnityEngine.UI.Image>().sprite = cardsprite[i-1];
				Card2.transform.localPosition = new Vector3(posx,0.0f,0.0f);
				// Cards shown sit 320 units apart in card-number order, with no gaps for hidden
				// ones.
				posx += 320f;
				Card2.gameObject.transform.localScale = new Vector3(1f,1f,1f);
				// DeckController, DeckEditController and CardLongPressController find cards by
				// this "Card" + number name.
				Card2.name = "Card"+i;
				Card2.GetComponent<CardController> ().CardNum = i;
				Card2.GetComponent<CardController> ().CardSkill = carddata [i - 1];
			}
		}
	}
}
