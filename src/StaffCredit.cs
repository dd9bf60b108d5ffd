/*
 * Shows two credit sprites in turn with fades, then loads nextscene through a NowLoading object.
 * Timer counts down from 8 s. Sprite 0 fades in until 5 s and fades out until 4 s. Sprite 1 fades
 * in until 2 s, holds until 1 s and fades out until 0 s; then the next scene loads.
 */
using UnityEngine;

public class StaffCredit : MonoBehaviour {

	public string nextscene = string.Empty;
	public GameObject NowLoading;
	private bool isNowLoading;
	public Sprite[] CreditSprite = new Sprite[2];
	/// <summary>
	/// Starts at 0, so the first sprite begins invisible.
	/// </summary>
	private float Alpha;

	private float Timer = 8.0f;
	// Use this for initialization
	void Start () {
		GetComponent<SpriteRenderer>().sprite = CreditSprite [0];
		GetComponent<SpriteRenderer> ().color = new Color (1.0f,1.0f,1.0f,Alpha);
	}
	
	// Update is called once per frame
	void Update () {
		Timer -= Time.deltaTime;
		if(Timer < 0.0f){
			if (!isNowLoading) {
				GameObject NowLoading2 = Instantiate (NowLoading, new Vector3 (0.0f, 1.0f, -9.5f), Quaternion.identity) as GameObject;
				NowLoading2.GetComponent<NowLoading> ().nextscene = nextscene;
				isNowLoading = true;
			}
		}else if(Timer < 1.0f){
			// Alpha changes by 0.03 per frame, not per second, so the fade time depends on frame
			// rate; at 60 frames a second a full fade takes about 0.56 s.
			Alpha -= 0.03f;
			if(Alpha < 0f){
				Alpha = 0.0f;
			}
			GetComponent<SpriteRenderer>().color = new Color (1.0f,1.0f,1.0f,Alpha);
		}else if(Timer < 2.0f){
		}else if(Timer < 4.0f){
			Alpha += 0.03f;
			if(Alpha > 1.0f){
				Alpha = 1.0f;
			}
			GetComponent<SpriteRenderer>().color = new Color (1.0f,1.0f,1.0f,Alpha);
			GetComponent<SpriteRenderer>().sprite = CreditSprite[1];
		}else if(Timer < 5.0f){
			Alpha -= 0.03f;
			if(Alpha < 0f){
				Alpha = 0.0f;
			}
			GetComponent<SpriteRenderer>().color = new Color (1.0f,1.0f,1.0f,Alpha);
		}else if(Timer < 8.0f){
			Alpha += 0.03f;
			if(Alpha > 1.0f){
				Alpha = 1.0f;
			}
			GetComponent<SpriteRenderer>().color = new Color (1.0f,1.0f,1.0f,Alpha);
		}
	}
}
