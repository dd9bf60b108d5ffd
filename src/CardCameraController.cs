using UnityEngine;

public class CardCameraController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Sets the orthographic camera size once at start from the screen aspect ratio, so wider
		// screens get a smaller view size.
		int w = Screen.width;
		int h = Screen.height;
		float aspect = (float)w / (float)h;

		Debug.Log("screen size" + w + " x " + h + " aspect:" + aspect);

		float camerasize;

		// Example: 1024 x 768 gives aspect 1.33, under 1.35, so size 0.72; 1920 x 1080 gives 1.78,
		// so 0.6.
		if(aspect<1.35f){camerasize = 0.72f;}
		else if(aspect<1.55f){camerasize = 0.65f;}
		else{camerasize = 0.6f;}

		Debug.Log("camerasize:"+camerasize);


		GetComponent<Camera>().orthographicSize = camerasize;
	
	}
	
	// Update is called once per frame
	void Update () {

	
	}
}
