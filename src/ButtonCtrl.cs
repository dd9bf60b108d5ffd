/*
 * Button handlers that spawn a NowLoading object carrying the target scene name, guarded so
 * repeated clicks spawn one loader; starting a new game first wipes all saved prefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI; // Required when using UI elements.

public class ButtonCtrl : MonoBehaviour
{
    public GameObject NowLoading;
    bool isNowLoading;
    public string nextscene= string.Empty;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnClick()
    {
        // isNowLoading is never reset here, so only the first click on this component spawns a
        // loader.
        if(!isNowLoading)
        {
            GameObject SceneChange=Instantiate(NowLoading, new Vector3(0,1,-9.5f), Quaternion.identity) as GameObject;
            SceneChange.GetComponent<NowLoading>().nextscene = nextscene;
            isNowLoading = true;
        }
    }

    public void StartNewGame()
    {
        PlayerPrefs.DeleteAll();
        OnClick();
    }

    public void AllDataforDebug(){
        for (int i = 1; i < 22; i++)
        {
            PlayerPrefs.SetInt("card" + i, 4);   
        }
        PlayerPrefs.SetInt("maxstory", 15);
        PlayerPrefs.Save();
    }
}
