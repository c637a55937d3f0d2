/*
 * Steers the front wheel colliders from horizontal input each frame and keeps four tire meshes in
 * step, spinning each by its collider's rpm and turning the front ones with the steer angle.
 */
using UnityEngine;
using UnityEngine.UI;

public class vehcl : MonoBehaviour
{
    public Transform[] Tires;
    public float MotorForce;
    public float Steerforce;
    public WheelCollider FR;
    public WheelCollider FL;
    public WheelCollider BR;
    public WheelCollider BL;
    public float tempAngle;
    public Rigidbody rb;


    void Start()
    {

       
    }

    // Update is called once per frame
    void Update()
    {
        float steerAngle;

        steerAngle = Input.GetAxis("Horizontal")*Steerforce;

        FR.steerAngle = steerAngle;
        FL.steerAngle = steerAngle;

        // rpm*360/60 gives degrees per second, so 60 rpm at a deltaTime of 0.02 turns 7.2 degrees;
        // Tires must be ordered back-left, back-right, front-left, front-right.
        Tires[0].transform.Rotate(Vector3.right, -BL.rpm * 360 / 60 * Time.deltaTime);
        Tires[1].transform.Rotate(Vector3.right, BR.rpm * 360 / 60 * Time.deltaTime);
        Tires[2].transform.Rotate(Vector3.right, FL.rpm * 360 / 60 * Time.deltaTime);
        Tires[3].transform.Rotate(Vector3.right, -FR.rpm * 360 / 60 * Time.deltaTime);

        // Rotate is relative, so only the change since the previous frame, held in tempAngle, is
        // applied.
        Tires[2].transform.Rotate(Vector3.up, (FL.steerAngle - tempAngle));
        Tires[3].transform.Rotate(Vector3.up, (-FR.steerAngle + tempAngle));
        tempAngle = FL.steerAngle;
   

    }
}
