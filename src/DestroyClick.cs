using UnityEngine;

public class DestroyClick : MonoBehaviour
{
	public string ObjectName;
	

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Destroys the first object found with ObjectName.
	/// </summary>
	void OnMouseDown(){
		GameObject obj = GameObject.Find (ObjectName);
		Destroy (obj);
	}
}
