/*
 * Every frame, an object named "Deck5" destroys itself if a "Deck3" object was found at Start, and
 * otherwise is held at local (121, 55); "Deck6" does the same with "Deck4" at (243, 55). Any other
 * name does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Deck4Deck5 : MonoBehaviour
{

    public GameObject IsDeck5;
    public GameObject IsDeck6;

    // Use this for initialization
    void Start()
    {
        IsDeck5 = GameObject.Find("Deck3");
        IsDeck6 = GameObject.Find("Deck4");
    }

    // Update is called once per frame
    void Update() {
        UpDestory();
    }
    void UpDestory()
    {
        switch (gameObject.name)
        {
            case "Deck5":
                // A destroyed GameObject tests as false, so if Deck3 is destroyed later, this
                // object stays and is pinned in place.
                if (IsDeck5)
                {
                    Destroy(gameObject);
                }
                else
                {
                    transform.localPosition = new Vector3(121, 55, 0);
                }

                break;
            case "Deck6":
                if (IsDeck6)
                {
                    Destroy(gameObject);
                }
                else
                {
                    transform.localPosition = new Vector3(243, 55, 0);
                }

                break;
        }

    }
}
