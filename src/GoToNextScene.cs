using UnityEngine;
using UnityEngine.SceneManagement;

public class GoToNextScene : MonoBehaviour
{
    public string nextscene= string.Empty;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseDown(){
        Debug.Log("GoButtonPushed");
        Debug.Log("change to " + nextscene);
        // An empty nextscene is passed to LoadScene as it stands.
        SceneManager.LoadScene(nextscene);
    }
}
