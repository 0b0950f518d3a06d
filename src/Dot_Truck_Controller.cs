/*
 * Drives a vehicle's wheel pairs from input axes. Each frame it reads Vertical for motor torque,
 * Horizontal for steering and Jump for braking. It applies these to every pair according to that
 * pair's flags, then copies each WheelCollider's world pose onto its mesh.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// One left/right wheel pair. Its flags decide whether it gets torque, whether it steers, and
/// whether its steering is mirrored.
/// </summary>
[System.Serializable]
public class Dot_Truck
{
    public WheelCollider leftWheel;
    public GameObject leftWheelMesh;
    public WheelCollider rightWheel;
    public GameObject rightWheelMesh;
    public bool motor;
    public bool steering;
    /// <summary>
    /// When this is set, the steering angle is negated. For example, 20 degrees becomes -20 for
    /// this pair.
    /// </summary>
    public bool reverseTurn;
}

public class Dot_Truck_Controller : MonoBehaviour
{
    public float maxMotorTorque;
    public float maxSteeringAngle;

    public List<Dot_Truck> truck_Infos;

    /// <summary>
    /// Both wheels reuse the same out variables. Each pose is copied onto its mesh before the next
    /// GetWorldPose call overwrites them.
    /// </summary>
    public void VisualizeWheel(Dot_Truck wheelPair)
    {
        Quaternion _rotation;
        Vector3 _position;
        wheelPair.leftWheel.GetWorldPose(out _position, out _rotation);

        wheelPair.leftWheelMesh.transform.position = _position;
        wheelPair.leftWheelMesh.transform.rotation = _rotation;

        wheelPair.rightWheel.GetWorldPose(out _position, out _rotation);
        wheelPair.rightWheelMesh.transform.position = _position;
        wheelPair.rightWheelMesh.transform.rotation = _rotation;
    }

    public void Update()
    {
        // The axes range from -1 to 1, so the torque and steering stay within plus or minus their
        // maximums.
        float motor = maxMotorTorque * Input.GetAxis("Vertical");
        float steering = maxSteeringAngle * Input.GetAxis("Horizontal");
        float brake = Mathf.Abs(Input.GetAxis("Jump"));
        // Any Jump input at all gives a full brake. For example, with maxMotorTorque 500, brake
        // becomes 500 and motor becomes 0.
        if (brake > 0.001)
        {
            brake = maxMotorTorque;
            motor = 0f;
        }
        else
        {
            brake = 0f;
        }

        foreach (Dot_Truck truck_Info in truck_Infos)
        {
            if (truck_Info.steering)
            {
                truck_Info.leftWheel.steerAngle = truck_Info.rightWheel.steerAngle =
                    (truck_Info.reverseTurn ? -1 : 1) * steering;
            }
            if (truck_Info.motor)
            {
                truck_Info.leftWheel.motorTorque = motor;
                truck_Info.rightWheel.motorTorque = motor;
            }

            // The brake goes to every pair, not only to driven ones. Setting it to 0 releases the
            // brake.
            truck_Info.leftWheel.brakeTorque = brake;
            truck_Info.rightWheel.brakeTorque = brake;
            VisualizeWheel(truck_Info);
        }
    }
}
