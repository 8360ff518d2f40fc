using UnityEngine;

public class FullBackground : MonoBehaviour {

	/// <summary>
	/// Resize has no body, so Start only logs.
	/// </summary>
	void Resize () 
	{
	}

	void Start () 
	{
		Debug.Log("FullBackground Script Start");
		Resize ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
