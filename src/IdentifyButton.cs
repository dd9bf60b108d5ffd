using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Quest map button. A click saves the chosen story and opens StorySystem behind a loading screen.
/// </summary>
public class IdentifyButton : MonoBehaviour {

	/// <summary>
	/// Shared by every button. While it is true, every button runs OnMouseDown each frame.
	/// </summary>
	public static bool isMouseClicked;

	//ボタン判別用定数
	public const int PushButton0 = 0;//ボス（一番目）
	public const int PushButton1 = 1;//道中ボス(1)
	public const int PushButton2 = 2;//道中ボス(2)
	public const int PushButton3 = 3;//道中ボス(3)
	public const int PushButton4 = 4;//道中ボス(4)
	public const int PushButton5 = 5;//たこ焼き系
	public const int PushButton6 = 6;//道中ボスおねショタ
	public const int PushButton7 = 7;//道中ボスおねイケ
	public const int PushButton8 = 8;//道中ボスエロ→ショタ
	public const int PushButton9 = 9;//道中ボスEND
	public const int PushButton10 = 10;//雑魚敵全滅ルート
	public const int PushButton11 = 11;//雑魚敵殲滅ルート
	public const int PushButton12 = 12;//雑魚敵半数ルート

	/// <summary>
	/// Stays 99 until a button is pressed, which matches no constant.
	/// </summary>
	public static int ButtonNumber=99;//ボタン判別用変数
	public int ButtonNum;//ボタン判別用変数

	public GameObject NowLoading;
	private bool isNowLoading;

	public int StoryNum;

	// Use this for initialization
	void Start () {
		isMouseClicked = false;
	}

	// Update is called once per frame
	void Update () {
		if(isMouseClicked){
			OnMouseDown();
		}
	}

	//この書き方はcollider2Dのタッチ判定を使っているので。。。
	//これを応用してCanvasにボタンを配置すると
	//「onClick（）;」←これを使ったタッチ判定になるはず
	void OnMouseDown(){
		//ここで判別用定数の数ボタンが押されたかを判別する
		ButtonNumber =ButtonNum;
		// SubManager adds 100 to sub-story buttons. The offset is taken off the saved value, so 101
		// saves "substory" 1, click after click.
		if(StoryNum > 100){
			PlayerPrefs.SetInt ("substory",StoryNum - 100);
		}else{
			PlayerPrefs.SetInt ("flashback",StoryNum);
		}

		// Writes the prefs out before the scene change.
		PlayerPrefs.Save ();

		// Repeated clicks spawn only one loading screen.
		if(!isNowLoading)
		{
			GameObject NowLoading2 = Instantiate (NowLoading, new Vector3 (0.0f, 1.0f, -9.5f),Quaternion.identity) as GameObject;
			NowLoading2.GetComponent<NowLoading>().nextscene = "StorySystem";
			isNowLoading = true;
		}

		switch(ButtonNumber){
		case PushButton0:
			break;
		case PushButton1:
			break;
		case PushButton2:
			break;
		case PushButton3:
			break;
		case PushButton4:
			break;
		case PushButton5:
			break;
		case PushButton6:
			break;
		case PushButton7:
			break;
		case PushButton8:
			break;
		case PushButton9:
			break;
		case PushButton10:
			break;
		case PushButton11:
			break;
		case PushButton12:
			break;
		}
	}

}
