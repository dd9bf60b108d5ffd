using UnityEngine;

/// <summary>
/// The click object of the battle's end screen: BattleManager then goes on to the next scene.
/// </summary>
public class BattleEndClick : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		BattleManager.GameState = BattleManager.BattleGoToNextScene;
	}
}
