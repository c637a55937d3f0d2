/*
 * Raises one pair of wheels while a key is held. Pressing l, k, h or j resets all four suspensions
 * to the default distance, then sets the front, back, right or left pair to HydraulicsValue.
 * Releasing any of those keys restores the default.
 */
using UnityEngine;

public class Hydraulics : MonoBehaviour {
	public float HydraulicsValue;
	public float HydraulicsValueDefualt;
	private bool left,right,down,up,Reset;
	public WheelCollider FR,BR,FL,BL;
	// Use this for initialization
		void Start ()
		{
	
		}
		
		// Update is called once per frame
		void Update ()
		{

		if(Input.GetKeyDown("l"))
		{
		// Resetting first means pressing a second key while another is held leaves only the new
		// pair raised.
		ResetSuspension ();
		FR.GetComponent<WheelCollider>().suspensionDistance = HydraulicsValue;
		FL.GetComponent<WheelCollider>().suspensionDistance = HydraulicsValue;

		}

		if(Input.GetKeyDown("k"))
		{
		ResetSuspension ();
		BR.GetComponent<WheelCollider>().suspensionDistance = HydraulicsValue;
		BL.GetComponent<WheelCollider>().suspensionDistance = HydraulicsValue;
		
		}

		if(Input.GetKeyDown("h"))
		{
		ResetSuspension ();
		BR.GetComponent<WheelCollider>().suspensionDistance = HydraulicsValue;
		FR.GetComponent<WheelCollider>().suspensionDistance = HydraulicsValue;
			
		}

		if(Input.GetKeyDown("j"))
		{
		ResetSuspension ();
		BL.GetComponent<WheelCollider>().suspensionDistance = HydraulicsValue;
		FL.GetComponent<WheelCollider>().suspensionDistance = HydraulicsValue;
		
		}

		// Releasing any one of the four keys resets every wheel, even if another lift key is still
		// down.
		if(Input.GetKeyUp ("h"))
			ResetSuspension ();
		if(Input.GetKeyUp ("j"))
			ResetSuspension ();
		if(Input.GetKeyUp ("k"))
			ResetSuspension ();
		if(Input.GetKeyUp("l"))
			ResetSuspension ();}
		/// <summary>
		/// Puts all four suspension distances back to HydraulicsValueDefualt; runs before each lift
		/// and on each key release.
		/// </summary>
		void ResetSuspension()
		{
		
		FR.GetComponent<WheelCollider>().suspensionDistance = HydraulicsValueDefualt;
		FL.GetComponent<WheelCollider>().suspensionDistance = HydraulicsValueDefualt;
		BL.GetComponent<WheelCollider>().suspensionDistance = HydraulicsValueDefualt;
		BR.GetComponent<WheelCollider>().suspensionDistance = HydraulicsValueDefualt;
		Reset = true;}
}
