/*
 * Holds a deck card's number, a battle state value and a home local position for other code to set
 * and read. SetDefaultPos moves the card home at once, and Start takes the home position from the
 * transform. SaveCard and SetDeck write the same PlayerPrefs keys as ClickChange: "card" plus n
 * keeps its highest value, and "deck" plus the slot index takes the card number.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DeckCard : MonoBehaviour {

    const int BattleCardSelect = 4;
    const int BattleFinalSelect = 5;
    const int BattleResult = 6;
    const int BattleEnd = 7;
    const int BattleSkillSelect = 8;

    /// <summary>
    /// 99 matches none of the battle state constants until SetGameState is called.
    /// </summary>
    private int GameState = 99;

    private const int Guu = 0;
    private const int Tyoki = 1;
    private const int Paa = 2;

    private int CardNum;
    int[] CardHand = new int[]{Paa, Paa, Tyoki, Tyoki, Guu, Guu, Paa, Paa, Paa, Paa, Tyoki, Tyoki, Tyoki, Tyoki, Guu, Guu, Guu, Guu, Guu, Tyoki, Paa };
    Vector3 defaultPos;
	// Use this for initialization
	void Start () {
        defaultPos = transform.localPosition;
	}


    public void SetCardNum(int n)
    {
        CardNum = n;
    }

    public int GetCardNum()
    {
        Debug.Log("GetCardNum" + CardNum);
        return CardNum;
    }

    public void SetGameState(int n)
    {
        GameState = n;
    }

    public void SetDefaultPos(Vector3 v)
    {
        defaultPos.x = v.x;
        defaultPos.y = v.y;
        defaultPos.z = v.z;
        transform.localPosition = defaultPos;
    }

    //0    Guu
    //1    Tyoki
    //2    Paa

    private void SaveCard(int n, int r)
    {
        int tmp = 0;
        tmp = PlayerPrefs.GetInt("card" + n, 0);
        if (tmp < r)
        {
            PlayerPrefs.SetInt("card" + n, r);
            PlayerPrefs.Save();
        }
    }

    private void SetDeck(int decknum, int cardnum)
    {
        PlayerPrefs.SetInt("deck" + decknum, cardnum);
        PlayerPrefs.Save();
    }
}
