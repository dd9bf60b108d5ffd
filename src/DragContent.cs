/*
 * Tracks how long a pointer is held: PointerDown starts timing, PointerUp stops and resets it, and
 * Update logs on every frame once the hold passes half a second.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragContent : MonoBehaviour {

    private bool mousedown;
    private float timer = 0f;
    private float longpressedtime = 0.5f;

    // Update is called once per frame
    void Update()
    {

        if (mousedown)
        {
            timer += Time.deltaTime;
            if (timer > longpressedtime)
            {
                Debug.Log("LongPressed");
            }
        }

    }
    public void PointerDown()
    {
        mousedown = true;
        GameObject DragObject = GameObject.Find("/CardLongPress");
    }
    public void PointerUp()
    {
        mousedown = false;

        timer = 0f;
    }

}
