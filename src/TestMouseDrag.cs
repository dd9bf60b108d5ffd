/*
 * Resets a sprite to white on click and darkens and fades it while dragged.
 */
using UnityEngine;

public class TestMouseDrag : MonoBehaviour
{
    private SpriteRenderer rend;
    private bool isMouseDrag;

    // Use this for initialization
    void Start()
    {
        rend = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log("isMouseDrag:" + isMouseDrag);
    }

    private void OnMouseDown()
    {
        rend.color = Color.white;
    }

    private void OnMouseDrag()
    {
        isMouseDrag = true;
        // Subtracting scaled white lowers all four channels, alpha included, by about one per
        // second.
        rend.color -= Color.white * Time.deltaTime;
    }
}
