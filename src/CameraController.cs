/*
 * Moves the camera vertically to follow the ball and eases it back to the origin after a restart.
 * Each LateUpdate looks up the selected basket's net centre by name and fetches the ball, which is
 * cached after it is first found. While the ball is above the camera, the camera rises with it and
 * records the ball's height in posBallMax. Once the ball drops below the camera, the camera
 * follows it down only while the ball is above the basket and no basket has been flagged. Both
 * follow and reset use SmoothDamp with the shared currentVelocity.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

	public static CameraController Instance { get; private set; }

	private Vector3 currentVelocity;
	private Transform target;
	public float offset;
	/// <summary>
	/// Passed to SmoothDamp as its smooth time, so a larger value makes the camera lag further
	/// behind the ball.
	/// </summary>
	public float smoothSpeed = 50f;
	private Vector3 newPos;
	private GameManager gameManagerScript;
	private float posBallMax;
	private bool isBasket;
	private float posCrrCam;
	private GameObject ball;
	public bool isRestarGame = false;


	public void Start()
	{
		gameManagerScript = GameObject.Find(Constant.SC_GameManager).GetComponent<GameManager> ();
		posCrrCam = this.transform.position.y;
	}
	public void LateUpdate(){
		GameObject basketSelectObj = GameObject.Find (Constant.BasketSelectName);
		GameObject netContainObj = basketSelectObj.transform.Find (Constant.Objname_NetContainer).gameObject;
		GameObject netObj = netContainObj.transform.Find (Constant.Objname_Net).gameObject;
		GameObject netcenterObj = netObj.transform.Find (Constant.Objname_NetCenter).gameObject;
		// Sums the world y of the net and of its centre child; used below as an offset from the
		// basket's height.
		float nety = netObj.transform.position.y + netcenterObj.transform.position.y;
		GameObject ball = getBallObject ();
		if (ball.transform.position.y > this.transform.position.y) {
			isBasket = false;
			newPos = new Vector3 (this.transform.position.x, ball.transform.position.y, this.transform.position.z);
			this.transform.position = Vector3.SmoothDamp (this.transform.position, newPos, ref currentVelocity, smoothSpeed);
			posBallMax = ball.transform.position.y;
		} else if (basketSelectObj != null) {
			if (ball.transform.position.y < posBallMax) {

				// posBallMax > 0 means the ball has climbed above the camera at least once;
				// isBasket stops the follow after a basket is detected.
				if (ball.transform.position.y > basketSelectObj.transform.position.y && posBallMax > 0 && !isBasket) {
					newPos = new Vector3 (this.transform.position.x, ball.transform.position.y, this.transform.position.z);
					this.transform.position = Vector3.SmoothDamp (this.transform.position, newPos, ref currentVelocity, smoothSpeed);
				}

			}
			// Flags a basket when the ball sits in a 0.2-wide band below (basket y - nety).
			// Example: basket y 5, nety 3, ball y 1.9 gives 0.1, which sets isBasket; ball y 2.5
			// gives -0.5, which does not.
			if (basketSelectObj.transform.position.y - ball.transform.position.y - nety >= 0) {
				if (basketSelectObj.transform.position.y - ball.transform.position.y - nety < 0.2) {
					isBasket = true;
				}
			}
		}

	}
	private GameObject getBallObject() {
		// Find runs only until the ball is found; after that, the cached reference is reused each
		// frame.
		if (ball == null) {
			ball = GameObject.Find(Constant.Objname_Ball);
		}
		return ball;
	}
	/// <summary>
	/// After a restart the camera eases to the origin each frame; the flag clears once y is within
	/// 0.001 of 0, since the easing never quite reaches it.
	/// </summary>
	public void Update(){
		if (isRestarGame) {
			resetPosCamera ();
			if (Mathf.Abs (this.gameObject.transform.position.y) < 0.001f) {
				isRestarGame = false;
			}
		}
		
	}

	/// <summary>
	/// Uses a fixed 0.1 smooth time and the same currentVelocity as the follow logic, so any
	/// momentum left from following carries into the reset.
	/// </summary>
	public void resetPosCamera(){
		this.transform.position = Vector3.SmoothDamp (this.transform.position, Vector3.zero, ref currentVelocity, 0.1f);
	}
}
