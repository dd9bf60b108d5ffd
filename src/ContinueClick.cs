using UnityEngine;

public class ContinueClick : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// The Continue button resets the match through the BattleManager object, which must be named
    /// "BattleManager".
    /// </summary>
    void OnMouseDown()
    {
        Debug.Log("ContinueClick OnMouseDown ");
        GameObject obj = GameObject.Find("BattleManager");
        obj.GetComponent<BattleManager>().GameReset();
    }


}
