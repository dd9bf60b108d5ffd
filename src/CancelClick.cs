using UnityEngine;

public class CancelClick : MonoBehaviour {

	//デッキ編集では自由にスキル使えるので宣言不要
	public static int DeckNum = 0;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown (){
		//選んだカードをcard.csで変える
		BattleManager.GameState = BattleManager.BattleCardSelect;			//Tutorial用		
		
		GameObject obj = GameObject.Find("Skill" + DeckNum);
		obj.GetComponent<CardSkill>().SetSkillMessage(false);
			
			
		//親オブジェクトを消す
		obj = this.transform.root.gameObject;
		Destroy(obj);
	}
}
