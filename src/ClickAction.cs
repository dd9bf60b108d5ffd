/*
 * Handles clicks on the deck slot buttons, a Decision button and a drag card, chosen by the
 * clicked object's name. Clicking "Deck0" to "Deck4" moves the shared Select marker onto that slot
 * and stores 1 to 5 in the static Ban, which ClickChange reads to pick the slot a card goes into.
 * "Decision" spawns NowLoading with "Title" as the next scene.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickAction : MonoBehaviour, IPointerClickHandler {

    public GameObject NowLoading;
    public GameObject Select;
    public GameObject DragCard;
    /// <summary>
    /// Shared by all instances; Start resets it to 1, so the first slot stays chosen until another
    /// slot is clicked.
    /// </summary>
    public static int Ban;


	// Use this for initialization
	void Start () {
        Ban = 1;
        DragCard = GameObject.Find("DragCard0");
        Select = GameObject.Find("SelectCard");
        Select.transform.localPosition = new Vector3(-500, 100, 0);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // A quick second click reports clickCount 2 and does nothing.
        if (eventData.clickCount == 1)
        {
            Debug.Log(gameObject.name);
            switch (gameObject.name)
            {
                case "Deck0":
                    Select.transform.localPosition = transform.localPosition;
                    Debug.Log("1Ban");
                    Ban = 1;
                    break;
                case "Deck1":
                    Select.transform.localPosition = transform.localPosition;
                    Debug.Log("2Ban");
                    Ban = 2;
                    break;
                case "Deck2":
                    Select.transform.localPosition = transform.localPosition;
                    Debug.Log("3Ban");
                    Ban = 3;
                    break;
                case "Deck3":
                    Select.transform.localPosition = transform.localPosition;
                    Debug.Log("4Ban");
                    Ban = 4;
                    break;
                case "Deck4":
                    Select.transform.localPosition = transform.localPosition;
                    Debug.Log("5Ban");
                    Ban = 5;
                    break;
                case "Decision":
                    GameObject obj = Instantiate(NowLoading, new Vector3(0f, 1.0f, -9.5f), Quaternion.identity) as GameObject;
                    obj.GetComponent<NowLoading>().nextscene = "Title";
                    
                    break;
                case "DragCard0":
                    Debug.Log(gameObject.name);
                    // Moves the object found as "DragCard0" in Start to local (999, 999).
                    DragCard.GetComponent<RectTransform>().transform.localPosition = new Vector3(999, 999, 0);
                    break;
            }
        }
    }

}
