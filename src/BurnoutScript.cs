/*
 * Spins both rear wheels around the x-axis, speeding up while W and Fire1 are held and slowing
 * down otherwise.
 */
using UnityEngine;

public class BurnoutScript : MonoBehaviour {
	public Transform WheelBR, WheelBL;
	public float speedUp;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKey("w") && Input.GetButton("Fire1")) {
			speedUp += 0.1f;
			WheelBR.Rotate(Vector3.right * speedUp);
			WheelBL.Rotate(Vector3.right * speedUp);
		} else {
			WheelBR.Rotate(Vector3.right * speedUp);
			WheelBL.Rotate(Vector3.right * speedUp);
			speedUp -= 0.1f;
		}
		// Stops the slowdown from turning into reverse spin: 0.05 drops to -0.05 and is reset to
		// 0.
		if (speedUp <= 0) {
			speedUp = 0;
		}
	}
}
