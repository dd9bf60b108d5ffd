/*
 * Moves one clickable highlight onto the target of the tutorial's current step, read from
 * BattleTutorialManager.GameState on each physics step, and advances that state on click. Each
 * step has a position and a base scale; isReset lets the base scale be applied once per step, and
 * HighLight then pulses it. OnMouseDown clears isReset so the next step applies its own scale. An
 * OK button made in Start is parked at (50, 0, 0) and moved onto the win or tie card in the
 * final-select steps, and each card shadow is spawned once.
 */
using UnityEngine;

public class TutorialClick : MonoBehaviour {

    bool isReset;

    Vector3 defaultpos = new Vector3(-50.75f, 0.93f, -9f);
    Vector3 defaultscale =new Vector3(0.2f, 0.12f, 0.1f);

    Vector3 skillpos = new Vector3(-0.75f, 0.93f, -9f);
    Vector3 skillscale = new Vector3(0.2f, 0.12f, 0.1f);

    Vector3 okpos = new Vector3(0.22f, 0.68f, -9.3f);
    Vector3 okscale = new Vector3(0.4f, 0.22f, 0.1f);

    Vector3 winpos = new Vector3(-0.75f, 0.65f, -9.05f);
    Vector3 winscale = new Vector3(0.24f, 0.37f, 0.1f);

    Vector3 tiepos = new Vector3(-0.15f, 0.655f, -9.05f);
    Vector3 tiescale = new Vector3(0.24f, 0.37f, 0.1f);

    /// <summary>
    /// Shadows get scale (2.5, 4, 10) times this, which is (0.2, 0.32, 0.8).
    /// </summary>
    float normalscale = 0.08f;

    public GameObject CardShadow;
    bool isWinCardShadow;
    bool isTieCardShadow;

    public GameObject OKButton;
    GameObject OKobj;
    Vector3 okdefaultpos = new Vector3(50f, 0f, 0f);
    bool isWinCardOk;
    bool isTieCardOK;

	// Use this for initialization
	void Start ()
    {
        transform.position = defaultpos;
        transform.localScale = defaultscale;
        // Instantiated without a parent, so its localPosition below equals its world position.
        OKobj = Instantiate(OKButton, okdefaultpos, Quaternion.identity) as GameObject;
	}
    
    void FixedUpdate () {
        // Runs in FixedUpdate, so placement and the pulse advance per physics step, not per frame.
        switch (BattleTutorialManager.GameState)
        {
            case BattleTutorialManager.TutorialSkill:
                transform.position = skillpos;
                if (!isReset)
                {
                    transform.localScale = skillscale;
                    isReset = true;
                }
                HighLight(skillscale);
                break;
            case BattleTutorialManager.TutorialSkillMessage:
                transform.position = okpos;
                if (!isReset)
                {
                    transform.localScale = okscale;
                    isReset = true;
                }
                HighLight(okscale);
                break;
            case BattleTutorialManager.TutorialWinSelect:
                transform.position = winpos;
                if (!isReset)
                {
                    transform.localScale = winscale;
                    isReset = true;
                }
                HighLight(winscale);
                break;
            case BattleTutorialManager.TutorialWinFinalSelect:
                transform.position = winpos;
                if (!isReset)
                {
                    transform.localScale = winscale;
                    isReset = true;
                }
                HighLight(winscale);
                // isWinCardOk is never cleared, so the OK button is put on the win card only the
                // first time this step is reached.
                if (!isWinCardOk)
                {
                    OKobj.transform.localPosition = winpos;
                    isWinCardOk = true;
                }

                break;

            case BattleTutorialManager.TutorialTieSelect:

                if (!isWinCardShadow)
                {
                    // Shadow over the win card, whose x of -0.75 matches winpos; it is spawned
                    // once, when the tie step starts.
                    GameObject obj = Instantiate(CardShadow, new Vector3(-0.75f, 0.66f, -9f), Quaternion.identity) as GameObject;
                    obj.transform.localScale = new Vector3(2.5f * normalscale, 4f * normalscale, 10 * normalscale);
                    isWinCardShadow = true;
                }
                transform.position = tiepos;
                if (!isReset)
                {
                    transform.localScale = tiescale;
                    isReset = true;
                }
                HighLight(tiescale);
                break;
            case BattleTutorialManager.TutorialTieFinalSelect:
                transform.position = tiepos;
                if (!isReset)
                {
                    transform.localScale = tiescale;
                    isReset = true;
                }
                HighLight(tiescale);
                if (!isTieCardOK)
                {
                    OKobj.transform.localPosition = tiepos; isTieCardOK = true;
                }
                break;
            // BattleEnd only adds the tie-card shadow. The highlight stays where the previous step
            // left it.
            case BattleTutorialManager.BattleEnd:
                if (!isTieCardShadow)
                {
                    // x is -0.75 + 0.6 = -0.15, the tie card's x in tiepos.
                    GameObject obj = Instantiate(CardShadow, new Vector3(-0.75f + 0.3f * 2, 0.66f, -9f), Quaternion.identity) as GameObject;
                    obj.transform.localScale = new Vector3(2.5f * normalscale, 4f * normalscale, 10 * normalscale);
                    isTieCardShadow = true;
                }
                break;
            // Any other state puts the highlight and OK button back at their parked positions on
            // every step; isReset is left unchanged.
            default:
                transform.position = defaultpos;
                transform.localScale = defaultscale;
                OKobj.transform.localPosition = okdefaultpos;
                break;
        }
	}

    void OnMouseDown()
    {
        GameObject obj = GameObject.Find("BattleTutorialManager");
        switch (BattleTutorialManager.GameState)
        {
            case BattleTutorialManager.TutorialSkill:
                isReset = false;
                obj.GetComponent<BattleTutorialManager>().ShowSkillMessage();
                BattleTutorialManager.GameState = BattleTutorialManager.TutorialSkillMessage;
                break;
            case BattleTutorialManager.TutorialSkillMessage:
                isReset = false;
                obj.GetComponent<BattleTutorialManager>().UseSkill();
                // GameState is not changed in this branch; the skill message clone is found by
                // name and destroyed.
                obj = GameObject.Find("TutorialSkillMessage(Clone)");
                Destroy(obj);
                break;
            case BattleTutorialManager.TutorialWinSelect:
                isReset = false;
                // Parks the OK button; the next FixedUpdate in the final-select step moves it onto
                // the win card.
                OKobj.transform.localPosition = okdefaultpos;
                BattleTutorialManager.GameState = BattleTutorialManager.TutorialWinFinalSelect;
                break;
            case BattleTutorialManager.TutorialWinFinalSelect:
                isReset = false;
                BattleTutorialManager.GameState = BattleTutorialManager.BattleResult;
                break;
            case BattleTutorialManager.TutorialTieSelect:
                isReset = false;
                BattleTutorialManager.GameState = BattleTutorialManager.TutorialTieFinalSelect;
                break;
            case BattleTutorialManager.TutorialTieFinalSelect:
                BattleTutorialManager.GameState = BattleTutorialManager.BattleResult;
                isReset = false;
                break;

        }

    }

    /// <summary>
    /// Each call grows x and y by a twentieth of a 10% margin and snaps back once past it. With
    /// scale.x 0.2, highscale.x is 0.22 and each call adds 0.001, so after about 20 calls x passes
    /// 0.22 and returns to 0.2.
    /// </summary>
    void HighLight(Vector3 scale)
    {
        Vector3 highscale = scale;
        highscale.x = scale.x * 1.1f;
        highscale.y = scale.y * 1.1f;
        Vector3 localscale = transform.localScale;
        localscale.x += (highscale.x - scale.x) / 20;
        if (localscale.x > highscale.x)
        {
            localscale.x = scale.x;
        }
        localscale.y += (highscale.y - scale.y) / 20;
        if (localscale.y > highscale.y)
        {
            localscale.y = scale.y;
        }
        transform.localScale = localscale;

    }
}
