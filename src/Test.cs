/*
 * Moves the object named 9ground to one of nine preset positions to show a different backdrop,
 * using the star skybox at position 6. Return cycles through the positions and captures a
 * screenshot of each, while ChangeBG picks a position from a place name.
 */
using UnityEngine;

public class Test : MonoBehaviour {
    public Material skybox;
    public Material starskybox;

    GameObject BackGround;
    Vector3[] pos = {
         new Vector3(-130,-5,-422),new Vector3(-292,-2,-460),new Vector3(-440,-5,-422),new Vector3(-85,-5,-210),
         new Vector3(-450,-20,-216),new Vector3(-120,-5,-1),new Vector3(-90,-5,-1),new Vector3(-459,-5,-70),new Vector3(-288,-5,-216)
    };
    int i = 0;
    // Use this for initialization
    void Start () {
        BackGround = GameObject.Find("9ground");
        RenderSettings.skybox = skybox;

        print(Application.persistentDataPath);
    }

    // Update is called once per frame
    void Update () {
        if (Input.GetKeyDown(KeyCode.Return))
        {
            i+=1;
            // Wraps after index 8, so pressing Return from the start goes 1…8 and then back to 0.
            if(i >= 9){
                i = 0;
            }
            if(i == 6){
                RenderSettings.skybox = starskybox;
            }else{
                RenderSettings.skybox = skybox;
            }
            BackGround.transform.localPosition = pos[i];
            // Supersize 4 saves the capture at four times screen resolution, named by index, e.g.
            // field3.png.
            Application.CaptureScreenshot("field" + i + ".png",4);
        }
    }
    public void ChangeBG(string str){
        Debug.Log("ChangeBG" + str);

        int num = 0;
        RenderSettings.skybox = skybox;
        if (str == "森"){
            num = 0;
        }else if (str == "街"){
            num = 1;
        }else if (str == "城"){
            num = 2;
        }else if (str == "廃墟"){
            num = 3;
        }else if (str == "湖"){
            num = 4;
        }else if (str == "草原"){
            num = 5;
        }else if (str == "夜空"){
            RenderSettings.skybox = starskybox;
            num = 6;
        }else if (str == "花畑"){
            num = 7;
        }else if (str == "洞窟"){
            num = 8;
        }
        // An unmatched name leaves num at 0, giving the first position with the normal skybox.
        BackGround = GameObject.Find("9ground");
        BackGround.transform.localPosition = pos[num];
    }
}
