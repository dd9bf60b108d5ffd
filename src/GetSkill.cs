/*
 * Creates a UI card at the origin for each card whose saved rarity, read from card1 to card21, is
 * above 2. Each is named Card plus its number, given its sprite and placed under this object's
 * parent; no card number is set on it. Start first logs card1 to card18.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetSkill : MonoBehaviour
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

        // k runs 1..21 to match the key names "card1".."card21", while the arrays use k - 1.
        for (int k = 1; k <= CardMax; ++k)
        {
            CardSet[k - 1] = PlayerPrefs.GetInt("card" + k, 0);
            Debug.Log("CardSet" + k + "card no." + CardSet[k - 1]);
            // The threshold of 3 matches the rarities that starter picks write.
            if (CardSet[k - 1] > 2)
            {

                // SetParent with false keeps the zero position as a local position under the new
                // parent.
                tmp[k - 1] = (GameObject)Instantiate(Card, new Vector3(0, 0, 0), Quaternion.identity);
                tmp[k - 1].name = "Card" + k;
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
            rare = PlayerPrefs.GetInt("card" + k);

            Debug.Log("card" + k + ":" + rare);
        }
    }

    private void SaveCard(int n, int r)
    {
        // Only raises the stored rarity and never lowers it.
        int rare = 0;

        rare = PlayerPrefs.GetInt("card" + n, 0);
        if (rare < r)
        {
            PlayerPrefs.SetInt("card" + n, r);
            PlayerPrefs.Save();
        }
    }


}
