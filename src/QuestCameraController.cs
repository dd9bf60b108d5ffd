/*
 * Chooses the orthographic camera size from the screen's aspect ratio when the scene starts.
 */
using UnityEngine;

//Camera(QuestMap)の設定
public class QuestCameraController : MonoBehaviour {

	//初期化
	void Start () {
		float screenwidth = Screen.width;
		float screenheight = Screen.height;

		float aspect = screenwidth / screenheight;
		Debug.Log("screen size" + screenwidth + " x " + screenheight + " aspect:" + aspect);

		float camerasize = 0;
		// 4:3 is about 1.33 and gets 7, which shows more; 16:9 is about 1.78 and gets 6.
		if(aspect < 1.35f){
			camerasize = 7f;
		}else{
			camerasize = 6f;
		}

		Debug.Log("camerasize:" + camerasize);

		GetComponent<Camera> ().orthographicSize = camerasize;
	}

	// Update is called once per frame
	void Update () {
	}
}
