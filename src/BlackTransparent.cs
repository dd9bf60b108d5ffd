/*
 * Fades a black mesh from opaque to clear and, after a delay, lets a click load the Title scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BlackTransparent : MonoBehaviour
{
    MeshRenderer meshrender;
    float alpha = 1;
    float timercount = 1;
    // Use this for initialization
    void Start()
    {
        meshrender = GetComponent<MeshRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        timercount -= 0.01f;
        alpha = timercount;
        if(alpha < 0)
        {
            alpha = 0;
        }
        Debug.Log(alpha);
        meshrender.material.color = new Color(0, 0, 0, alpha);
    }

    void OnMouseDown(){
        // The timer keeps falling past zero, so clicks work only after about 300 frames (1 -
        // 0.01×300 = -2).
        if(timercount < -2){
            SceneManager.LoadScene("Title");
        }
    }
}
