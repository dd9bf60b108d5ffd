/*
 * Chooses the next scene from saved progress on start. Any of the three card values above 0,
 * checked in that order, leads to StorySystem; otherwise a sub-story above 0 leads to Battle, and
 * anything else leads to StorySystem.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StorySelect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		int firstcard=0;//最初のストーリーで入手したカードのランク
		int secondcard=0;//次のストーリーで入手した二枚目かもしれないカードのランク
		int thirdcard=0;//次のストーリ−で入手した三枚目カードのランク
		int mainstorynum=0;//メインストーリのその時点の最大数
		int substorynum=0;//現在挑戦しているサブストーリの数

		firstcard=PlayerPrefs.GetInt("firstcard");
		secondcard=PlayerPrefs.GetInt("secondcard");
		thirdcard=PlayerPrefs.GetInt("thirdcard");
		mainstorynum=PlayerPrefs.GetInt("mainstory");
		substorynum=PlayerPrefs.GetInt("substory");

		if(firstcard > 0){
			//ストーリーシステムに移行する
			SceneManager.LoadScene ("StorySystem");
		}else if(secondcard > 0){
			//ストーリーシステムに移行する
			SceneManager.LoadScene ("StorySystem");
		}else if(thirdcard > 0){
			//ストーリーシステムに移行する
			SceneManager.LoadScene ("StorySystem");
		}else if(substorynum > 0 ){
			//フィールド上に配置したカードがあるかorクエストマップで選択したカードを使いたいかで遷移先が変わる
			SceneManager.LoadScene ("Battle");
		}else{
			// Writes back the value just read; if no "mainstory" is saved, this stores 0.
			PlayerPrefs.SetInt("mainstory",mainstorynum);
			SceneManager.LoadScene ("StorySystem");
		}
	}

	// Update is called once per frame
	void Update () {
	}
}
