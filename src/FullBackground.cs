using UnityEngine;

public class FullBackground : MonoBehaviour {

	/// <summary>
	/// Scales the sprite so that it covers the main camera's view.
	/// </summary>
	void Resize () 
	{
		SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
		float worldHeight = Camera.main.orthographicSize * 2;
		float worldWidth = worldHeight * Screen.width / Screen.height;
		Vector3 spriteSize = spriteRenderer.sprite.bounds.size;
		transform.localScale = new Vector3(worldWidth / spriteSize.x, worldHeight / spriteSize.y, 1);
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
