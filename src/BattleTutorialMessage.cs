/*
 * Shows the tutorial message board and steps through its sprites on each click while
 * BattleTutorialManager.GameState is TutorialMessage, giving control back to the battle at set
 * steps. Show and hide shift the board by 50 units in y and spawn or destroy the boss figure with
 * it, so the two calls have to alternate.
 */
using UnityEngine;

public class BattleTutorialMessage : MonoBehaviour {

	private int spritenum;
	private bool isShow;
	private Vector3 posBoss = new Vector3(0.6f, 0.8f, -9.2f);
	public GameObject TutorialBoss;
	
	public Sprite[] MessageSprite = new Sprite[8];

	// Use this for initialization
	void Start () {
		spritenum = 0;
		isShow = false;
		
		TutorialMessageHide();
	}
	
	// Update is called once per frame
	void Update () {
		switch(BattleTutorialManager.GameState){
			default:
				break;
				
			case BattleTutorialManager.TutorialMessage:
				if(isShow == false){
					TutorialMessageShow();
					isShow = true;
				}
					
				break;
			
		}
	}
	
	void OnMouseDown (){
		switch(BattleTutorialManager.GameState){
			default:
				break;
				
			case BattleTutorialManager.TutorialMessage:
				TutorialMessageHide();
				
				spritenum ++;
				
				// Steps 1 to 5 show the next message at once. Step 6 starts TutorialSkill, 7
				// starts TutorialWinSelect and 8 starts TutorialTieSelect. Step 7 clears isShow so
				// Update shows the board again on the next TutorialMessage state.
				if(spritenum <= 7){
					gameObject.GetComponent<SpriteRenderer>().sprite = MessageSprite[spritenum];
				}
				
				//最後まで行く場合
				if(spritenum < 6){
					//次をshow
					TutorialMessageShow();
				}else if(spritenum == 6){
					//スキル説明を出して、対戦する	
					BattleTutorialManager.GameState = BattleTutorialManager.TutorialSkill;
					
				}else if(spritenum == 7){
					BattleTutorialManager.GameState = BattleTutorialManager.TutorialWinSelect;
					isShow = false;
				}else if(spritenum == 8){
					BattleTutorialManager.GameState = BattleTutorialManager.TutorialTieSelect;
					
				}
				
				break;
			
		}
	}
	
	private void TutorialMessageHide(){
		GameObject g = GameObject.Find("TutorialMessage");
		Vector3 pos = g.transform.position;
		pos.y += 50.0f;
		g.transform.position = pos;
		
		//一緒に消す
		g = GameObject.Find("TutorialBoss");
		Destroy(g);
	}
	
	public void TutorialMessageShow(){
		GameObject g = GameObject.Find("TutorialMessage");
		Vector3 pos = g.transform.position;
		pos.y -= 50.0f;
		g.transform.position = pos;
			
		//一緒に出す
		g = (GameObject)Instantiate(TutorialBoss, posBoss, Quaternion.identity);
		g.name = "TutorialBoss";
	}
}
