/*
 * On a click, spawns a NowLoading object at (0, 1, -9.5) and passes it nextscene; isNowLoading
 * blocks any further spawn from this object.
 */
using UnityEngine;

public class LoadNextScene : MonoBehaviour {

    public string nextscene = "";
    public GameObject NowLoading;
    bool isNowLoading;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnMouseDown()
    {
        if (!isNowLoading)
        {
            GameObject obj = Instantiate(NowLoading, new Vector3(0f, 1.0f, -9.5f), Quaternion.identity) as GameObject;
            obj.GetComponent<NowLoading>().nextscene = nextscene;
            isNowLoading = true;
        }
    }

}
