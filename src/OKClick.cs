using UnityEngine;

public class OKClick : MonoBehaviour {
    public static int SkillNum =0;
    public static int DeckNum;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// The card's skill object is found by name "Skill" plus the deck slot recorded by
    /// ShowSkillMessage.
    /// </summary>
    void OnMouseDown()
    {
        GameObject obj = GameObject.Find("Skill" + DeckNum);
        obj.GetComponent<CardSkill>().SetSkillMessage(false);
        obj.GetComponent<CardSkill>().SetSkillSelected(true);
        Debug.Log("OK:UseSkill:" + SkillNum);
        GameObject parent = transform.root.gameObject;
        Destroy(parent);
        // The skill then runs on that card's next Update.
        BattleManager.GameState = BattleManager.BattleCardSelect;
    }
}
