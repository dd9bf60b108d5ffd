/*
 * Shows one saved deck slot as a UI card. The object's own name, Deck0 to Deck4, picks which slot
 * it displays. Start reads all five deck keys and their card rarities, but only the slot matching
 * the name moves this object, resets its scale and sets its sprite and DeckCard number. Slots 3
 * and 4 may hold 0 and then keep their current sprite, while slots 0 to 2 expect a card number of
 * at least 1. Update looks up the five slot objects by name every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeckDate : MonoBehaviour
{
    public GameObject isDeck0;
    public GameObject isDeck1;
    public GameObject isDeck2;
    public GameObject isDeck3;
    public GameObject isDeck4;

    bool isDeckRead;
    bool isNewDeck3;
    bool isNewDeck4;

    /// <summary>
    /// maxdecknum sizes deck and rare and bounds the read loop; Start resets decknum to 0.
    /// </summary>
    static int maxdecknum = 5;
    static int decknum;

    public GameObject Card;
    private int PlayerHandDeckNum;
    private int[] deck = new int[maxdecknum];
    private int[] rare = new int[maxdecknum];

    /// <summary>
    /// Indexed by card number minus one, so card 1 uses element 0.
    /// </summary>
    public Sprite[] CardSprite = new Sprite[21];
    private int[] CardSet = new int[21];

    void Start()
    {
        decknum = 0;

        // isDeckRead starts false, so the first Start always reads the deck.
        if (!isDeckRead)
        {
            ReadDeck();

        }
    }

    // Update is called once per frame
    void Update()
    {
        // GameObject.Find returns null for a slot that is absent or inactive.
        isDeck0 = GameObject.Find("Deck0");
        isDeck1 = GameObject.Find("Deck1");
        isDeck2 = GameObject.Find("Deck2");
        isDeck3 = GameObject.Find("Deck3");
        isDeck4 = GameObject.Find("Deck4");
    }

    void ReadDeck()
    {
        Debug.Log("ReadDeck");
        for (int k = 0; k < maxdecknum; ++k)
        {
            // A missing key reads as 0, meaning an empty slot; the rarity lookup then uses key
            // card0.
            deck[k] = PlayerPrefs.GetInt("deck" + k, 0);
            Debug.Log("deck" + k + "card no." + deck[k]);
            rare[k] = PlayerPrefs.GetInt("card" + deck[k], 0);
            Debug.Log("rare" + rare[k]);

            switch (gameObject.name)
            {
                case "Deck0":
                    if (k == 0)
                    {
                        Debug.Log("1");
                        // Slots sit 250 units apart starting at x = -500: slot 0 at -500, slot 2
                        // at 0, slot 4 at 500.
                        transform.localPosition = new Vector3(-500 + 250 * k, 100, 0);
                        transform.localScale = new Vector3(1, 1, 1);
                        GetComponent<Image>().sprite = CardSprite[deck[k] - 1];
                        GetComponent<DeckCard>().SetCardNum(deck[k]);

                    }
                    break;

                case "Deck1":
                    if (k == 1)
                    {
                        Debug.Log("2");
                        transform.localPosition = new Vector3(-500 + 250 * k, 100, 0);
                        transform.localScale = new Vector3(1, 1, 1);
                        GetComponent<Image>().sprite = CardSprite[deck[k] - 1];
                        GetComponent<DeckCard>().SetCardNum(deck[k]);

                    }
                    break;

                case "Deck2":
                    if (k == 2)
                    {
                        Debug.Log("3");
                        transform.localPosition = new Vector3(-500 + 250 * k, 100, 0);
                        transform.localScale = new Vector3(1, 1, 1);
                        GetComponent<Image>().sprite = CardSprite[deck[k] - 1];
                        GetComponent<DeckCard>().SetCardNum(deck[k]);
                    }
                    break;

                case "Deck3":
                    if (k == 3)
                    {
                        Debug.Log("4");
                        transform.localPosition = new Vector3(-500 + 250 * k, 100, 0);
                        transform.localScale = new Vector3(1, 1, 1);


                        // An empty slot skips the sprite, since the index deck[k] - 1 would be -1.
                        if (deck[k] > 0)
                        {
                            GetComponent<Image>().sprite = CardSprite[deck[k] - 1];
                            GetComponent<DeckCard>().SetCardNum(deck[k]);
                        }
                    }
                    break;

                case "Deck4":
                    if (k == 4)
                    {
                        Debug.Log("5");
                        transform.localPosition = new Vector3(-500 + 250 * k, 100, 0);
                        transform.localScale = new Vector3(1, 1, 1);


                        if (deck[k] > 0)
                        {
                            GetComponent<Image>().sprite = CardSprite[deck[k] - 1];
                            GetComponent<DeckCard>().SetCardNum(deck[k]);
                        }
                    }
                    break;



            }
            // Set inside the loop, so it is already true after the first pass.
            isDeckRead = true;
        }

    }

    /// <summary>
    /// Raises the stored rarity for card n to r only when r is higher.
    /// </summary>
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

    /// <summary>
    /// Saves at once; the parameter decknum hides the static field of the same name.
    /// </summary>
    private void SetDeck(int decknum, int cardnum)
    {
        PlayerPrefs.SetInt("deck" + decknum, cardnum);
        PlayerPrefs.Save();

    }


}
