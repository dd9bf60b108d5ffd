/*
 * Loads nextscene in the background while showing progress, then switches to it. Start runs after
 * Instantiate returns, so nextscene can still be set right after the clone is made.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NowLoading : MonoBehaviour {

	public Text loadingText;
	public Image loadingBar;
	public string nextscene;

	void Start () {
		StartCoroutine("LoadScene");
	}

	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator LoadScene() {
		int displayProgress = 0;

		Debug.Log ("LoadScene");
		AsyncOperation async = SceneManager.LoadSceneAsync(nextscene);
		async.allowSceneActivation = false;

		// While activation is held back, Unity stops progress at 0.9, so the loop ends there.
		while(async.progress < 0.9f) {
			Debug.Log (async.progress);
			loadingText.text = "Now Loading";
			displayProgress++;
			if(displayProgress > 10){
				displayProgress = 0;
			}
			// The dots go from 1 up to 10, then to none, one step per frame.
			for(int i = 0;i < displayProgress;i++){
				loadingText.text += ".";
			}
			loadingBar.fillAmount = async.progress;
			yield return new WaitForEndOfFrame();
		}
		Debug.Log ("Scene Loaded");

		loadingBar.fillAmount = 1.0f;
		yield return new WaitForSeconds(1f);

		//ロードが終わってもすぐに移らないように
		async.allowSceneActivation = true;
		yield break;
	}
}
