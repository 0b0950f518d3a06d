/*
 * Runs the farm-yard scripts without the engine and prints what they set. It builds a tractor with
 * the vehicle controller, one wheel pair, animated characters and a collision detector, plus
 * cameras, a canvas and a tagged feeding place. Driving comes first: the Vertical axis is held at
 * 1 while speed and position are stepped by hand in place of physics. Then the trigger message
 * goes straight to the tractor, and three more runs show the feeding sound's timer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Does the engine's part for the farm yard: builds the scene as the editor would, drives the
/// tractor to the feeding place, and prints what the scripts changed.
/// </summary>
public static class Program
{
    public static void Main()
    {
        GameObject tractor = new GameObject("tractor");
        tractor.AddComponent<Rigidbody>();
        RCCCarControllerV2 vehicle = tractor.AddComponent<RCCCarControllerV2>();
        Dot_Truck_Controller controller = tractor.AddComponent<Dot_Truck_Controller>();
        controller.maxMotorTorque = 500f;
        controller.maxSteeringAngle = 30f;
        Dot_Truck wheels = new Dot_Truck
        {
            leftWheel = new GameObject("leftWheel").AddComponent<WheelCollider>(),
            leftWheelMesh = new GameObject("leftWheelMesh"),
            rightWheel = new GameObject("rightWheel").AddComponent<WheelCollider>(),
            rightWheelMesh = new GameObject("rightWheelMesh"),
            motor = true,
            steering = true
        };
        // This one pair both drives and steers. With Vertical at 1 and no Jump axis set, its left
        // wheel should show 500 torque and no brake, following the truck test's torque = axis ×
        // maxMotorTorque.
        controller.truck_Infos = new List<Dot_Truck> { wheels };
        AnimationCharacters characters = tractor.AddComponent<AnimationCharacters>();
        Animation bull = new GameObject("bull").AddComponent<Animation>();
        characters.bullsAnimtion = new Animation[] { bull };
        Animator farmer = new GameObject("farmer").AddComponent<Animator>();
        characters.characterAnimator = new Animator[] { farmer, new GameObject("driver").AddComponent<Animator>() };
        CollisionDetector detector = tractor.AddComponent<CollisionDetector>();
        detector.arrow = new GameObject("arrow");
        detector.cam1 = new GameObject("cam1");
        detector.sellingCam = new GameObject("sellingCam");
        detector.FeedingCam = new GameObject[] { new GameObject("FeedingCam1"), new GameObject("FeedingCam2"), new GameObject("FeedingCam3") };
        // The feeding and selling cameras start off, so the printout after the trigger shows which
        // camera the detector turned on.
        foreach (GameObject cam in detector.FeedingCam)
        {
            cam.SetActive(false);
        }
        detector.sellingCam.SetActive(false);
        // No field points to this canvas, yet the trigger hides it, so it is reached by this name.
        GameObject canvas = new GameObject("RCCCanvas");
        GameObject finish = new GameObject("finish1");
        finish.tag = "Finish";
        finish.transform.position = new Vector3(20f, 0f, 40f);
        Collider feedingPlace = finish.AddComponent<BoxCollider>();
        AudioSource sound = finish.AddComponent<AudioSource>();
        sound.enabled = false;
        // The sound and its timer start disabled. The trigger enables them, and AudioHandling's
        // Start then runs on the next frame, so the timer counts from the stop.
        finish.AddComponent<AudioHandling>().enabled = false;

        // Drives for three seconds; physics would set the speed and move the tractor.
        CrossPlatformInputManager.SetAxis("Vertical", 1f);
        // Speeds of 0, 4, …, 20 km/h for 0.5 s each move the tractor 60 × 0.5 / 3.6 ≈ 8.33 m along
        // z. The six runs leave Time.time at 3.
        for (int step = 0; step < 6; step++)
        {
            vehicle.speed = 4f * step;
            tractor.transform.position += new Vector3(0f, 0f, vehicle.speed * 0.5f / 3.6f);
            EngineHost.Run(0.5f);
        }
        Console.WriteLine("after driving " + Time.time + " s at " + vehicle.speed + " km/h:");
        Console.WriteLine("  wheel motor torque " + wheels.leftWheel.motorTorque + ", brake " + wheels.leftWheel.brakeTorque);
        Console.WriteLine("  bull walking " + bull.IsPlaying("Walk") + ", farmer walking " + farmer.GetBool("Walk"));
        Vector3 arrow = detector.arrow.transform.forward;
        Console.WriteLine("  arrow looks along (" + arrow.x.ToString("F2") + ", " + arrow.y.ToString("F2") + ", " + arrow.z.ToString("F2") + ") to finish1");

        CrossPlatformInputManager.SetAxis("Vertical", 0f);
        vehicle.speed = 0f;
        // This stands in for the physics contact, and the name finish1 selects FeedingCam[0].
        tractor.SendMessage("OnTriggerEnter", feedingPlace);
        Console.WriteLine("at finish1:");
        Console.WriteLine("  RCCCanvas shown " + canvas.activeSelf + ", kinematic " + tractor.GetComponent<Rigidbody>().isKinematic);
        Console.WriteLine("  cam1 on " + detector.cam1.activeSelf + ", FeedingCam1 on " + detector.FeedingCam[0].activeSelf);
        EngineHost.Run(1f);
        Console.WriteLine("  after 1 s: feeding sound on " + sound.enabled + ", bull idle " + bull.IsPlaying("loopIdle") + ", farmer idle " + farmer.GetBool("Idle"));
        // Six seconds after the trigger falls inside the off window checked by the AudioHandling
        // test, so the sound should read off here and be back on by 10.5 s.
        EngineHost.Run(5f);
        Console.WriteLine("  after 6 s: feeding sound on " + sound.enabled);
        EngineHost.Run(4.5f);
        Console.WriteLine("  after 10.5 s: feeding sound on " + sound.enabled);
    }
}
