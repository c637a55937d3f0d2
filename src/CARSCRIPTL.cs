/*
 * Drives a Unity object along its forward axis from a single speed value, rpm, which Update
 * raises, lowers or lets coast according to three mutually exclusive mode flags. UI button
 * handlers set those flags and the turn flags. FixedUpdate then moves the transform by rpm each
 * physics step.
 */
using UnityEngine;

public class CARSCRIPTL : MonoBehaviour
{
    public float speed = 10.0f;
	
	public float rotationSpeed = 100.0f;
	
	public float translation;
	public float rotation;
	public float rpm;
	public float Multiplier;
	public float StopMultiplier;
	public float BrakeMultiplier;
	public float HighestSpeed;
	public float LowestSpeed;
	public int TurningValue;
	public bool brake;
	public bool drive;
	public bool left;
	public bool right;
	public bool Stop;
	public bool noinput = true;
	
	public GameObject RedLights;
	public GameObject BrakeLights;
	public Rigidbody rb;
	
	
	// Update is called once per frame
	void Update () {
		
         float axisRotation = Input.GetAxis("Horizontal") * rotationSpeed * Time.deltaTime;
		
		// Drive clears brake before the brake check, so at most one of these blocks changes rpm
		// per frame. The change is per frame, not per second, so the ramp depends on frame rate.
		if (drive == true)
		{
			brake = false;
			noinput = false;
			RedLights.active = true;
			BrakeLights.active = false;
            // With Multiplier 2 and HighestSpeed 50, rpm rises from 0 to the cap after 25 frames
            // and is held there.
            rpm = rpm + Multiplier;
			if (rpm >= HighestSpeed)
		      {
			    rpm = HighestSpeed;
			  }
		}
		if (brake == true)
		{
			drive = false;
			noinput = false;
			RedLights.active = true;
			BrakeLights.active = true;
            rpm = rpm - BrakeMultiplier;
			if (rpm <= 0)
		      {
			    rpm = 0;
			  }
		}
		
		
		if (noinput == true)
		{
		    // With StopMultiplier 2, rpm coasts down by 0.06 each frame until it is clamped at 0.
		    rpm = rpm - (StopMultiplier * 0.03f);
			RedLights.active = true;
			BrakeLights.active = false;
			
			if(rpm >= 9)
			{
				StopMultiplier = 2;
			}
			
			if (rpm <= 0)
		      {
			    rpm = 0;
			  }
		}
		
		transform.Rotate(0, axisRotation, 0);
		
		
		if (left == true)
		{
			transform.Rotate(0, -TurningValue * Time.deltaTime * rotationSpeed, 0);
			
		}
		
		if (right == true)
		{
			transform.Rotate(0, TurningValue * Time.deltaTime * rotationSpeed, 0);
		   
		}
	}
	
	public void FixedUpdate()
	{
		
		
		
		// Here rpm acts as world units per second along the object's facing.
		transform.position += transform.forward * Time.deltaTime * rpm;
	}
	
	// Buttons
	
	public void Drive()
	{
		// Each mode handler sets all three flags so only one mode stays active.
		brake = false;
		noinput = false;
		drive = true;
	}
	
	public void NotDriving()
	{
		brake = false;
		drive = false;
		noinput = true;
	}
	
	public void Braking()
	{
		brake = true;
		drive = false;
		noinput = false;
	}
	
	public void Left()
	{
		// The object keeps turning every frame until LeftOFF clears the flag.
		left = true;
	}
	
	public void LeftOFF()
	{
		left = false;
	}
	
	public void Right()
	{
		right = true;
	}
	
	public void RightOFF()
	{
		right = false;
	}
}
