using UnityEngine;

public class CardLongPressController : MonoBehaviour {

	public int CardNum;

	private Vector3 downPos;
	private bool mousedrag;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Uses the 3D raycast, reaching 10 units.
	/// </summary>
	void OnMouseDown()
	{		
		// マウスが押された座標をスタート地点として保存しておく
		downPos = Input.mousePosition;

		// マウスの座標に見えないレーザーを出すよー
		Ray ray = Camera.main.ScreenPointToRay(downPos);

		// 当たったレーザーを囲う図形
		foreach (RaycastHit hit in Physics.RaycastAll(ray, 10))
		{
			// Rayを当てたオブジェクトの名前を取っておく
			string name= hit.collider.gameObject.name;

			//nameの先頭から４文字を取得
			string name2 = name.Substring (0, 4);

			if (name2 == "Card") {
				//nameの４文字目以降を取得
				string name3 = name.Substring (4, name.Length - 4);
				// "Card12" gives 12. If several cards are hit, the last one wins. A name with no number
				// after "Card", such as this object's own "CardLongPress", is skipped.
				int num;
				if (int.TryParse (name3, out num)) {
					CardNum = num;
				}
			} 
		}
	}
	void OnMouseDrag(){
		mousedrag = true;
	}


	void OnMouseUp()
	{				
		// マウスが離された地点をゴール地点として保存する
		Vector3 upPos = Input.mousePosition;

		// 開始位置と終了位置が短い距離の場合
		if  (Vector3.Distance(upPos, downPos) < 2  && mousedrag)
		{
			Debug.Log ("LongPressed:Card" + CardNum);
		}
		mousedrag = false;
	}
}
