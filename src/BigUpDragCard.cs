using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BigUpDragCard : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// The shared reference holds the instance that updated last, and every Update pulls it to the
    /// front of its siblings. A click points it at the clicked card first.
    /// </summary>
    public static RectTransform obj = null;
    void Update()
    {
        
        obj = gameObject.GetComponent<RectTransform>();
        obj.SetAsLastSibling();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        obj = gameObject.GetComponent<RectTransform>();
        obj.SetAsLastSibling();

        if (eventData.clickCount == 1)
        {
            Debug.Log("XXXXXXXXXXXXXXXX");
            // A single click moves the card to 999, 999, which places it off-screen.
            gameObject.GetComponent<RectTransform>().transform.localPosition = new Vector3(999, 999, 0);
        }

    }
}
