/*
 * Lays out a button for each sub-story from 1 to 18 whose saved card count is above 0, on a 3-by-6
 * grid, then logs the saved counts of cards 1 to 18.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

//キャラクター達を複製＋配置する
public class SubManager : MonoBehaviour {

	public GameObject Button;//キャラクターのオブジェクト（複製用）
	public int buttonMaxNum;//キャラクターの数
	public Sprite[] ButtonSprite = new Sprite[21];
	public string nextscene = string.Empty;

	private int substorymaxnum=18;
	private GameObject[] tmp = new GameObject[21];//キャラクターのオブジェクトを一時格納しておく

	// Use this for initialization
	void Start () {
		SubQuestButton();
		ReadCardSave();
	}

	// Update is called once per frame
	void Update () {
	}

	//イベントを調べて複製OR配置。
	void SubQuestButton(){
		int storytmp = 1;
		for(int i = 0;i < 3;i++){
			for(int j = 0;j < 6;j++){
				if(storytmp <= substorymaxnum && PlayerPrefs.GetInt("card" + storytmp,0) > 0){
					// Columns are 3 units apart starting at x -7.5, and rows are 3 units apart
					// starting at y 3; story 8 sits in row 1, column 1, at (-4.5, 0).
					tmp[storytmp - 1] = Instantiate(Button,new Vector3(-7.5f + 3*j,3f - 3*i,0f),Quaternion.identity) as GameObject;
					tmp[storytmp - 1].transform.localScale = new Vector3(0.8f,0.8f,0.8f);
					tmp[storytmp - 1].GetComponent<SpriteRenderer>().sprite = ButtonSprite[storytmp - 1];
					// IdentifyButton treats numbers above 100 as sub-stories.
					tmp[storytmp - 1].GetComponent<IdentifyButton>().StoryNum = 100 + storytmp;
				}
				storytmp++;
			}
		}
	}

	void ReadCardSave(){
		for(int i=1;i<19;i++){
			int data=0;
			data = PlayerPrefs.GetInt("card" + i);
			Debug.Log("card" + i + ":" + data);
		}
	}
}
