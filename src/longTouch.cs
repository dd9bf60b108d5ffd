/*
 * Shows a card's detail after a long press: PushDown and PushUp start and stop timing, and Update
 * advances the timer while the press lasts. After 1.2 seconds, on every frame, DragCard0 is moved
 * to the front, centred, and given the detail sprite matching this object's name, Card1 to Card21.
 */
using UnityEngine;
using UnityEngine.UI;

public class longTouch : MonoBehaviour {

	public GameObject DragCard;
	bool push;
	public static RectTransform obj;
	public float time;
	public Sprite[] CardDetail = new Sprite[21];

	// Use this for initialization
	void Start () {
		DragCard = GameObject.Find ("DragCard0");
	}

	public void PushDown () {
		time = 0;
		push = true;
	}

	public void PushUp(){
		time = 0;
		push = false;
	}
	void Update(){
		if (push == true) {
			Move ();
		}
	}

	public void Move () {

		time += Time.deltaTime;

		if (time > 1.2f) //1.2秒以上長押しをしたら
		{
			
			obj = DragCard.GetComponent<RectTransform>();
			obj.SetAsLastSibling();
			Debug.Log ("Push");
			DragCard.GetComponent<RectTransform>().transform.localPosition = new Vector3(0,0,0);
			for (int i = 1; i <= 21; ++i) {
				if(gameObject.name == "Card" + i){
					DragCard.GetComponent<Image> ().sprite = CardDetail [i - 1];
					Debug.Log (CardDetail [i - 1]);
				}
			}

				

		}
	}
}
