/*
 * Builds a UI card for each card whose saved rarity, read from card1 to card21, is above 2. Each
 * card is named Card plus its number, given its ClickChange number and sprite, and placed under
 * this object's parent. ReadCardSave first logs card1 to card18.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetCard : MonoBehaviour
{

    bool isDeckRead;

    [SerializeField]
    static int CardMax = 21;

    int[] CardSet = new int[CardMax];
    int[] rare = new int[CardMax];

    public Sprite[] CardSprite = new Sprite[CardMax];
    public GameObject Card;
    GameObject[] tmp = new GameObject[21];

    // Use this for initialization
    void Start()
    {
        ReadCardSave();
        if (!isDeckRead)
        {
            Get();
        }
    }

    void Get()
    {
        for (int k = 1; k <= CardMax; ++k)
        {
            CardSet[k - 1] = PlayerPrefs.GetInt("card" + k, 0);
            Debug.Log("CardSet" + k + "card no." + CardSet[k - 1]);


            // Rarity 3 or more shows the card, so both the 5 and the 3 that CardClick saves for
            // starter picks qualify.
            if (CardSet[k - 1] > 2)
            {
                // x starts at 100 for card 1 and steps by 200; SetParent with false keeps these
                // values as local coordinates.
                tmp[k - 1] = (GameObject)Instantiate(Card, new Vector3(-100 + 200 * k, 125, 0), Quaternion.identity);
                tmp[k - 1].name = "Card" + k;
                tmp[k - 1].GetComponent<ClickChange>().SetCardNum(k);
                tmp[k - 1].GetComponent<Image>().sprite = CardSprite[k - 1];
                tmp[k - 1].transform.SetParent(transform.parent, false);
                tmp[k - 1].transform.localScale = new Vector3(1, 1, 1);
            }

        }
    }
    // カードのセーブデータ一覧表示
    private void ReadCardSave()
    {
        for (int k = 1; k < 19; ++k)
        {
            int rare = 0;
            // With no default given, a missing key reads as 0.
            rare = PlayerPrefs.GetInt("card" + k);

            Debug.Log("card" + k + ":" + rare);
        }
    }

    // カードの持ち数SAVE
    private void SaveCard(int n, int r)
    {
        int rare = 0;

        rare = PlayerPrefs.GetInt("card" + n, 0);
        if (rare < r)
        {
            PlayerPrefs.SetInt("card" + n, r);
            PlayerPrefs.Save();
        }
    }


}
