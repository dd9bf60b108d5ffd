/*
 * Places one quest button for each unlocked main story, based on the saved "maxstory" value. Start
 * calls QuestButton once; it clones the Button prefab for stories 3 up to that value. Each clone
 * gets the sprite, position and collider offset stored at index story minus 3 in the parallel
 * arrays, plus its story number for IdentifyButton to save when it is clicked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

//キャラクター達を複製＋配置する
public class ButtonManager : MonoBehaviour {

	public GameObject Button;//キャラクターのオブジェクト（複製用）
	public int buttonMaxNum;//キャラクターの数

	private GameObject tmp;//キャラクターのオブジェクトを一時格納しておく

	/// <summary>
	/// Collider offsets, one per button, in the same index order as pos and ButtonSprite.
	/// </summary>
	private Vector2[] offset={
		//ボス（球状）
		new Vector2(0.0f,0.0f),//0
		new Vector2(0.5f,0.0f),//1
		new Vector2(0.5f,0.0f),//2
		new Vector2(0.5f,0.0f),//3
		new Vector2(0.5f,0.0f),//4

		//道中敵（チューリップ状）
		new Vector2(-0.4f,-0.4f),//5

		//エンディング系
		new Vector2(-0.5f,0.0f),//6
		new Vector2(-0.5f,0.0f),//7
		new Vector2(-0.5f,0.0f),//8
		new Vector2(0.5f,0.0f),//9
		new Vector2(0.5f,0.0f),//10
		new Vector2(0.5f,0.0f),//11
		new Vector2(0.5f,0.0f)//12
	};
	private Vector3[] pos={
		//ボス以外
		new Vector3(-7.5f,4.6f,1.0f),//1（たこ焼き右上白）
		new Vector3(-5.5f,4.1f,2.0f),//2（たこ焼き右上ちょっと外
		new Vector3(-2.0f,4.9f,3.0f),//3（たこ焼き左上白
		new Vector3(1.2f,4.5f,4.0f),//4 （たこ焼き左上ちょっと外）
		new Vector3(4.5f,3.8f,5.0f),//5 （たこ焼き左上ちょっと中）
		//ボス
		new Vector3(3.9f,2.2f,6.0f),//6
		//道中（チューリップ花びら部分）
		new Vector3(1.1f,1.0f,7.0f),//7
		new Vector3(-2.0f,0.0f,8.0f),//8
		new Vector3(-4.8f,-1.35f,9.0f),//9
		new Vector3(-3.4f,-2.8f,10.0f),//10
		new Vector3(-0.1f,-2.3f,11.0f),//11
		new Vector3(3.1f,-1.75f,12.0f),//12
		new Vector3(6.4f,-2.8f,13.0f)//13
	};

	public Sprite[] ButtonSprite = new Sprite[13];

	public string nextscene = string.Empty;

	// Use this for initialization
	void Start () {
		QuestButton();
		// Clears that static click flag each time this scene starts.
		FirstCardManager.isMouseClicked = false;
	}

	// Update is called once per frame
	void Update () {
	}

	void QuestButton(){
		int storyclear = PlayerPrefs.GetInt("maxstory");
		int storytmp = 3;
		Debug.Log(storyclear);
		// Example: maxstory 5 makes buttons for stories 3, 4 and 5 at pos[0], pos[1] and pos[2]; a
		// value under 3 makes no buttons.
		for(int i = 0;i <= storyclear - 3;i++){
			if(storytmp <= storyclear){
				tmp = Instantiate(Button,pos[storytmp-3],Quaternion.identity) as GameObject;
				tmp.GetComponent<SpriteRenderer>().sprite = ButtonSprite [storytmp-3];
				tmp.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
				tmp.GetComponent<BoxCollider2D> ().offset = offset [storytmp-3];
				tmp.GetComponent<IdentifyButton>().StoryNum = storytmp;
			}
			storytmp++;
		}
	}
}
