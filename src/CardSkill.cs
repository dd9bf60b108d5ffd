/*
 * Gives one deck card a skill badge chosen by card number and runs that skill once through
 * BattleManager. SetCardSkill picks the skill and its cut-in art. A click during card select opens
 * a message whose buttons read the statics set here, and OKClick's SetSkillSelected makes the next
 * Update show a one-second cut-in and call UseSkill. After use, a shadow covers the badge and
 * further clicks are ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardSkill : MonoBehaviour {

    /// <summary>
    /// These values must match the numbers BattleManager.GameState takes, because Update and
    /// OnMouseDown switch on that shared static.
    /// </summary>
    const int BattleCardSelect = 4;
    const int BattleFinalSelect = 5;
    const int BattleResult = 6;
    const int BattleEnd = 7;
    const int BattleSkillSelect = 8;
    /// <summary>
    /// Counts down from 1 second once a cut-in starts; setTimer stops a second cut-in from
    /// restarting it before it expires.
    /// </summary>
    float timer;
    bool setTimer;
    Vector3 defaultPos;

    Sprite CutinImgSprite;
    Sprite CutinBgSprite;
    /// <summary>
    /// Indexed by card number minus one, so only card numbers 1 to 21 are valid; card 3 gives
    /// "cutin_card03_scorpion", loaded from Resources under "Image/".
    /// </summary>
    string[] CutInCardFileName = new string[]{
        "cutin_card01_himawari",
        "cutin_card02_sakura",
        "cutin_card03_scorpion",
        "cutin_card04_canser",
        "cutin_card05_diamond",
        "cutin_card06_emerald",
        "cutin_card07_tulip",
        "cutin_card08_ivy",
        "cutin_card09_delphinium",
        "cutin_card10_higanbana",
        "cutin_card11_snake",
        "cutin_card12_aquarius",
        "cutin_card13_sheep",
        "cutin_card14_libra",
        "cutin_card15_tigereye",
        "cutin_card16_sapphire",
        "cutin_card17_aio",
        "cutin_card18_aquamarine",
        "cutin_card19_tartetatin",
        "cutin_card20_gateau",
        "cutin_card21_shortcake"
        };
    /// <summary>
    /// Parallel to CutInCardFileName with the same index, so card 3 pairs with "cutin_bg_blue".
    /// </summary>
    string[] CutInBgFileName = new string[]{
        "cutin_bg_green",
        "cutin_bg_green",
        "cutin_bg_blue",
        "cutin_bg_blue",
        "cutin_bg_red",
        "cutin_bg_red",
        "cutin_bg_green",
        "cutin_bg_green",
        "cutin_bg_green",
        "cutin_bg_green",
        "cutin_bg_blue",
        "cutin_bg_blue",
        "cutin_bg_blue",
        "cutin_bg_blue",
        "cutin_bg_red",
        "cutin_bg_red",
        "cutin_bg_red",
        "cutin_bg_red",
        "cutin_bg_red",
        "cutin_bg_blue",
        "cutin_bg_green"
        };
    public GameObject CutinObj;

    /// <summary>
    /// Both arrays are indexed directly by SkillNum, one of the skill values declared below.
    /// </summary>
    public Sprite[] SkillMessageSprite = new Sprite[6];
    public Sprite[] SkillSprite = new Sprite[6];
    /// <summary>
    /// Set only by UseSkill; once true, Update adds the shadow and OnMouseDown stops opening the
    /// skill message.
    /// </summary>
    public bool isSkillUsed;
    bool isShadow;
    public GameObject SkillShadow;
    bool isSkillMessage;
    bool isSkillSelected;

    public GameObject SkillMessage;

    int SkillNum;
    int DeckNum;

    const int None = 0;
    const int Erase = 1;
    const int Fix = 2;
    const int Again = 3;
    const int DontUse = 4;
    const int Change = 5;
    const int Reset = 6;

    /// <summary>
    /// Skill for each card, indexed by card number minus one: card 3 maps to Again (3), card 15 to
    /// Fix (2) and card 7 to None (0).
    /// </summary>
    int[] CardSkillKind = new int[]{
        DontUse,
        DontUse,
        Again,
        Again,
        Reset,
        Reset,
        None,
        None,
        Again,
        DontUse,
        Change,
        None,
        None,
        Reset,
        Fix,
        None,
        Change,
        None,
        None,
        None,
        None
        };

	// Use this for initialization
	void Start () {
        // This world position is where the shadow is later placed; SetDefaultPos also writes it.
        defaultPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        // Decremented every frame in every state and reset only by a new cut-in, so once it passes
        // zero the removal check runs each frame.
        timer -= Time.deltaTime;
        switch (BattleManager.GameState)
        {
            case BattleCardSelect:
                // The shadow is built once, because isShadow latches. The copy sits 0.01 lower in
                // z than defaultPos and is named "SkillShadow" plus DeckNum.
                if (isSkillUsed && !isShadow)
                {
                    Vector3 pos = new Vector3();
                    pos = defaultPos;
                    pos.z -= 0.01f;
                    GameObject obj = Instantiate(SkillShadow, pos, Quaternion.identity) as GameObject;
                    obj.name = "SkillShadow" + DeckNum;
                    isShadow = true;
                }
                // Set by OKClick through SetSkillSelected and cleared at once, so the skill fires
                // on this one frame only.
                if (isSkillSelected)
                {
                    isSkillSelected = false;

                    Debug.Log("Skill Cut in:" + DeckNum);
                    if (!setTimer)
                    {

                        Debug.Log("CutIn");
                        timer = 1.0f;
                        setTimer = true;
                        // It is renamed before the Find calls, which look up its children by the
                        // "CutIn" plus DeckNum path; those child paths must exist in the CutinObj
                        // prefab, or Find returns null.
                        GameObject canvas = Instantiate(CutinObj, Vector3.zero, Quaternion.identity) as GameObject;

                        canvas.name = "CutIn" + DeckNum;

                        Image image_obj = GameObject.Find("CutIn" + DeckNum + "/Canvas/CutInMask/CutInImage").GetComponent<Image>();
                        image_obj.sprite = CutinImgSprite;
                        image_obj = GameObject.Find("CutIn" + DeckNum + "/Canvas/CutInMask/CutInBg").GetComponent<Image>();
                        image_obj.sprite = CutinBgSprite;
                        // Raised while the cut-in shows and cleared only where the cut-in object
                        // is destroyed below.
                        BattleManager.CutinPlaying = true;
                    }
                    UseSkill();
                }
                if (timer < 0)
                {
                    setTimer = false;
                    // Find returns null once the cut-in is gone, so CutinPlaying is cleared only
                    // on the frame that destroys it.
                    GameObject obj = GameObject.Find("CutIn" + DeckNum);
                    if (obj != null)
                    {
                        Destroy(obj);
                        BattleManager.CutinPlaying = false;
                    }

                }

                break;

            // If the state changes to result while a cut-in is showing, it is still removed when
            // the timer expires, and BattleManager is told that playback has ended.
            case BattleResult:
                if (timer < 0)
                {
                    setTimer = false;
                    GameObject obj = GameObject.Find("CutIn" + DeckNum);
                    if (obj != null)
                    {
                        Destroy(obj);
                        BattleManager.CutinPlaying = false;
                    }
                }

                break;
        }

	}

    /// <summary>
    /// Only an unused skill in card select opens the message; the final-select case and every other
    /// state do nothing.
    /// </summary>
    void OnMouseDown()
    {
        Debug.Log("CardSkill:" + DeckNum + " :OnMouseDown :Gamestate:" + BattleManager.GameState);
        if (!isSkillUsed)
        {
            switch (BattleManager.GameState)
            {
                case BattleCardSelect:
                    ShowSkillMessage();
                    break;
                case BattleFinalSelect:
                    break;
            }
        }
    }

    public void SetGameState(int n)
    {

    }

    /// <summary>
    /// Example: cardnum 5 gives CardSkillKind[4], which is Reset (6). A card with None destroys
    /// this object, but Destroy waits until the end of the frame, so GetResource still loads the
    /// sprites. A cardnum outside 1 to 21 throws IndexOutOfRangeException.
    /// </summary>
    public void SetCardSkill(int cardnum)
    {
        SkillNum = CardSkillKind[cardnum-1];

        GetComponent<SpriteRenderer>().sprite = SkillSprite[SkillNum];
        Debug.Log("SkillNum:" + SkillNum);
        if (SkillNum == None)
        {
            Destroy(this.gameObject);
        }

        GetResource(cardnum);
    }

    void GetResource(int cardnum)
    {
        CutinImgSprite = Resources.Load<Sprite>("Image/" + CutInCardFileName[cardnum-1]);
        CutinBgSprite = Resources.Load<Sprite>("Image/" + CutInBgFileName[cardnum-1]);

    }


    /// <summary>
    /// Replaces the card's skill and badge sprite with Erase; the cut-in sprites loaded for the
    /// card number stay as they were.
    /// </summary>
    public void SetCardSkillErase()
    {
        SkillNum = Erase;
        GetComponent<SpriteRenderer>().sprite = SkillSprite[SkillNum];
    }

    /// <summary>
    /// Updates defaultPos as well as the transform, so a shadow created later lands here.
    /// </summary>
    public void SetDefaultPos(Vector3 v)
    {
        defaultPos.x = v.x;
        defaultPos.y = v.y;
        defaultPos.z = v.z;
        transform.position = defaultPos;
    }

    public void SetSkillMessage(bool t)
    {
        isSkillMessage = t;
    }

    public void SetSkillSelected(bool t)
    {
        isSkillSelected = t;

    }

    public void SetDeckNum(int n)
    {
        DeckNum = n;
    }

    /// <summary>
    /// isSkillMessage blocks a second popup until OKClick clears it. Switching to BattleSkillSelect
    /// pauses the card-select branch of Update and OnMouseDown for every card until OKClick sets
    /// BattleCardSelect again. The skill and deck numbers go into OKClick and CancelClick statics
    /// so the popup buttons know which card to act on.
    /// </summary>
    public void ShowSkillMessage()
    {
        if (isSkillMessage == false)
        {
            isSkillMessage = true;
            BattleManager.GameState = BattleSkillSelect;
            GameObject message = Instantiate(SkillMessage, new Vector3(0f, 1.0f, -9.5f), Quaternion.identity)as GameObject;
            message.GetComponent<SpriteRenderer>().sprite = SkillMessageSprite[SkillNum];
            OKClick.SkillNum = SkillNum;
            OKClick.DeckNum = DeckNum;
            CancelClick.DeckNum = DeckNum;
        }

    }

    /// <summary>
    /// Calls the BattleManager method for this SkillNum on the object named "BattleManager". With
    /// None no call is made, but isSkillUsed still becomes true.
    /// </summary>
    void UseSkill()
    {
        Debug.Log("CardSkill:SkillUsed!:" + DeckNum + "Skill:" + SkillNum);
        GameObject obj = GameObject.Find("BattleManager");
        if (SkillNum == Erase)
        {
            Debug.Log("Erase");
            obj.GetComponent<BattleManager>().playerSkillErase();

        }
        else if (SkillNum == Fix)
        {
            Debug.Log("Fix");
            obj.GetComponent<BattleManager>().playerSkillFix();

        }
        else if (SkillNum == Again)
        {
            Debug.Log("Again");
            obj.GetComponent<BattleManager>().playerSkillAgain();
        }
        else if (SkillNum == Change)
        {
            Debug.Log("Change");
            obj.GetComponent<BattleManager>().playerSkillChange();
        }
        else if (SkillNum == Reset)
        {
            Debug.Log("Reset");
            obj.GetComponent<BattleManager>().playerSkillReset();
        }
        else if (SkillNum == DontUse)
        {
            Debug.Log("DontUse");
            obj.GetComponent<BattleManager>().playerSkillDontUse();
        }
        isSkillUsed = true;
    }
}
