/*
 * These xUnit tests build small scenes through the inherited Add helper and plain GameObjects,
 * then assert the fields, animation states and object activity the scripts leave. They drive the
 * scenes with EngineHost.Run frames of 1/16 s, or with a direct OnTriggerEnter message in place of
 * physics. Cart, Pair, Yard and Place build the shared fixtures. Some tests write static state
 * that the scripts read: input axes, buttons.tractorOn and RenderSettings.skybox.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class FarmYardTests : NewScene
{
    /// <summary>
    /// point1 lies 10 along +Z and point2 10 along +X from it, with a 0.5 s stop at each. After 2 s
    /// the walker is 6 of the way toward point1 with no sideways drift. Two more seconds see it
    /// heading to point2, and after three more it has wrapped back to index 0, so the route loops.
    /// </summary>
    [Fact]
    public void AI_MenuWalksEachWaypointInTurnThenLoops()
    {
        AI_Menu walker = Add<AI_Menu>("walker");
        GameObject first = new GameObject("point1");
        first.transform.position = new Vector3(0f, 0f, 10f);
        GameObject second = new GameObject("point2");
        second.transform.position = new Vector3(10f, 0f, 10f);
        walker.Points = new GameObject[] { first, second };
        walker.stop = 0.5f;

        EngineHost.Run(2f);
        Assert.Equal(0f, walker.transform.position.x, 3);
        Assert.Equal(6f, walker.transform.position.z, 3);

        EngineHost.Run(2f);
        Assert.Equal(1, walker.tempIndex);
        Assert.Same(second, walker.currentPoint);
        Assert.True(walker.transform.position.x > 0f);

        EngineHost.Run(3f);
        Assert.Equal(0, walker.tempIndex);
        Assert.Same(first, walker.currentPoint);
    }

    /// <summary>
    /// A null first entry must leave the walker at (1, 0, 1) through a full second of frames. The
    /// position is set before Run, so Start on the first frame already sees it.
    /// </summary>
    [Fact]
    public void AI_MenuStandsStillWhileTheFirstWaypointIsUnset()
    {
        AI_Menu walker = Add<AI_Menu>("walker");
        walker.Points = new GameObject[] { null, new GameObject("point2") };
        walker.transform.position = new Vector3(1f, 0f, 1f);

        EngineHost.Run(1f);

        Assert.Equal(1f, walker.transform.position.x);
        Assert.Equal(1f, walker.transform.position.z);
    }

    /// <summary>
    /// The vehicle shares the cart's object, so its speed, set by the tests, is found there.
    /// characters[0] is the farmer and characters[1] the driver.
    /// </summary>
    AnimationCharacters Cart(out Animation bull, out Animator[] characters)
    {
        AnimationCharacters cart = Add<AnimationCharacters>("cart");
        cart.gameObject.AddComponent<RCCCarControllerV2>();
        bull = Add<Animation>("bull");
        characters = new Animator[] { Add<Animator>("farmer"), Add<Animator>("driver") };
        cart.bullsAnimtion = new Animation[] { bull };
        cart.characterAnimator = characters;
        return cart;
    }

    /// <summary>
    /// Run(0.125) is two frames, each running Update after the first frame's Start. Speed 10 shows
    /// the walking farmer and the walking bull. Dropping to 2 switches both to idle within six
    /// frames.
    /// </summary>
    [Fact]
    public void AnimationCharactersInCartModeWalkAboveSpeedFiveAndIdleBelow()
    {
        AnimationCharacters cart = Cart(out Animation bull, out Animator[] characters);
        RCCCarControllerV2 vehicle = cart.GetComponent<RCCCarControllerV2>();

        vehicle.speed = 10f;
        EngineHost.Run(0.125f);
        Assert.True(characters[0].gameObject.activeSelf);
        Assert.False(characters[1].gameObject.activeSelf);
        Assert.True(characters[0].GetBool("Walk"));
        Assert.False(characters[0].GetBool("Idle"));
        Assert.True(bull.IsPlaying("Walk"));

        vehicle.speed = 2f;
        EngineHost.Run(0.375f);
        Assert.True(characters[0].GetBool("Idle"));
        Assert.False(characters[0].GetBool("Walk"));
        Assert.True(bull.IsPlaying("loopIdle"));
    }

    /// <summary>
    /// With tractorOn set, the driver replaces the farmer and holds the axe. Walk and Idle read
    /// false whether they were never set or set false, because the stub's GetBool defaults to
    /// false.
    /// </summary>
    [Fact]
    public void AnimationCharactersInTractorModeShowTheDriverHoldingTheAxe()
    {
        AnimationCharacters cart = Cart(out Animation bull, out Animator[] characters);
        cart.GetComponent<RCCCarControllerV2>().speed = 10f;
        buttons.tractorOn = true;

        EngineHost.Run(0.125f);

        Assert.False(characters[0].gameObject.activeSelf);
        Assert.True(characters[1].gameObject.activeSelf);
        Assert.True(characters[1].GetBool("AxeHold"));
        Assert.False(characters[1].GetBool("Walk"));
        Assert.False(characters[1].GetBool("Idle"));
        Assert.True(bull.IsPlaying("Walk"));
    }

    /// <summary>
    /// Start runs at 1/16 s. The sound is on at 4.875 s, off by 5.375 s, still off at 9.875 s and
    /// on by 10.125 s. So the off window opens about 4.8 to 5.3 s after Start and lasts about five
    /// seconds.
    /// </summary>
    [Fact]
    public void AudioHandlingTurnsTheSoundOffFromFiveSecondsForFiveSeconds()
    {
        AudioHandling handling = Add<AudioHandling>("finish1");
        AudioSource sound = handling.gameObject.AddComponent<AudioSource>();

        EngineHost.Run(4.875f);
        Assert.True(sound.enabled);
        EngineHost.Run(0.5f);
        Assert.False(sound.enabled);
        EngineHost.Run(4.5f);
        Assert.False(sound.enabled);
        EngineHost.Run(0.25f);
        Assert.True(sound.enabled);
    }

    /// <summary>
    /// One frame runs Start and Update once. Vertical 0.5 × 100 gives 50 torque on motor pairs
    /// only. Horizontal 1 × 30 gives 30 on steering pairs, negated to -30 where reverseTurn is set.
    /// The left mesh copies its wheel's pose: z 3, facing +X. Jump at -1 then cuts torque to 0 and
    /// brakes every pair, trailer included, with 100.
    /// </summary>
    [Fact]
    public void Dot_Truck_ControllerDrivesSteersAndBrakesEachWheelPair()
    {
        Dot_Truck_Controller truck = Add<Dot_Truck_Controller>("tractor");
        truck.maxMotorTorque = 100f;
        truck.maxSteeringAngle = 30f;
        Dot_Truck front = Pair(true, true, false);
        Dot_Truck back = Pair(false, true, true);
        Dot_Truck trailer = Pair(false, false, false);
        truck.truck_Infos = new List<Dot_Truck> { front, back, trailer };
        front.leftWheel.transform.position = new Vector3(1f, 2f, 3f);
        front.leftWheel.transform.rotation = Quaternion.LookRotation(new Vector3(1f, 0f, 0f));

        CrossPlatformInputManager.SetAxis("Vertical", 0.5f);
        CrossPlatformInputManager.SetAxis("Horizontal", 1f);
        EngineHost.Run(0.0625f);
        Assert.Equal(50f, front.leftWheel.motorTorque);
        Assert.Equal(50f, front.rightWheel.motorTorque);
        Assert.Equal(30f, front.rightWheel.steerAngle);
        Assert.Equal(-30f, back.leftWheel.steerAngle);
        Assert.Equal(0f, back.leftWheel.motorTorque);
        Assert.Equal(0f, trailer.rightWheel.brakeTorque);
        Assert.Equal(3f, front.leftWheelMesh.transform.position.z);
        Assert.Equal(1f, front.leftWheelMesh.transform.forward.x, 3);

        CrossPlatformInputManager.SetAxis("Jump", -1f);
        EngineHost.Run(0.0625f);
        Assert.Equal(0f, front.leftWheel.motorTorque);
        Assert.Equal(100f, front.leftWheel.brakeTorque);
        Assert.Equal(100f, trailer.rightWheel.brakeTorque);
    }

    static Dot_Truck Pair(bool motor, bool steering, bool reverseTurn)
    {
        return new Dot_Truck
        {
            leftWheel = Add<WheelCollider>("leftWheel"),
            leftWheelMesh = new GameObject("leftWheelMesh"),
            rightWheel = Add<WheelCollider>("rightWheel"),
            rightWheelMesh = new GameObject("rightWheelMesh"),
            motor = motor,
            steering = steering,
            reverseTurn = reverseTurn
        };
    }

    /// <summary>
    /// The Rigidbody is there for the isKinematic checks. The selling and feeding cameras start off
    /// so each test can see which one a trigger turns on.
    /// </summary>
    CollisionDetector Yard(out GameObject canvas, out GameObject[] feedingCams)
    {
        CollisionDetector detector = Add<CollisionDetector>("tractor");
        detector.gameObject.AddComponent<Rigidbody>();
        detector.arrow = new GameObject("arrow");
        detector.cam1 = new GameObject("cam1");
        detector.sellingCam = new GameObject("sellingCam");
        detector.sellingCam.SetActive(false);
        feedingCams = new GameObject[] { new GameObject("FeedingCam1"), new GameObject("FeedingCam2"), new GameObject("FeedingCam3") };
        foreach (GameObject cam in feedingCams)
        {
            cam.SetActive(false);
        }
        detector.FeedingCam = feedingCams;
        canvas = new GameObject("RCCCanvas");
        return detector;
    }

    /// <summary>
    /// The AudioSource and AudioHandling start disabled so that a feeding trigger switching them on
    /// can be seen.
    /// </summary>
    static Collider Place(string name, string tag, Vector3 position)
    {
        Collider place = Add<BoxCollider>(name);
        place.gameObject.tag = tag;
        place.transform.position = position;
        place.gameObject.AddComponent<AudioSource>().enabled = false;
        place.gameObject.AddComponent<AudioHandling>().enabled = false;
        return place;
    }

    /// <summary>
    /// The arrow object sits at the origin, so a finish at (10, 0, 0) turns its forward to +X.
    /// LoadScene clears the stub's object list, giving a fresh yard with only the shop at (0, 0,
    /// -10), which the arrow then faces.
    /// </summary>
    [Fact]
    public void CollisionDetectorArrowLooksAtFinishElseAtTheSellingShop()
    {
        CollisionDetector withFinish = Yard(out _, out _);
        Place("finish1", "Finish", new Vector3(10f, 0f, 0f));
        Place("sellingShop", "sellingShop", new Vector3(0f, 0f, -10f));
        EngineHost.Run(0.0625f);
        Assert.Equal(1f, withFinish.arrow.transform.forward.x, 3);

        SceneManager.LoadScene(0);
        CollisionDetector withShop = Yard(out _, out _);
        Place("sellingShop", "sellingShop", new Vector3(0f, 0f, -10f));
        EngineHost.Run(0.0625f);
        Assert.Equal(-1f, withShop.arrow.transform.forward.z, 3);
    }

    /// <summary>
    /// The Finish place's name picks the camera: finish1, finish2 and finish3 open FeedingCam 0, 1
    /// and 2.
    /// </summary>
    [Theory]
    [InlineData("finish1", 0)]
    [InlineData("finish2", 1)]
    [InlineData("finish3", 2)]
    public void CollisionDetectorOpensEachFeedingPlace(string name, int cam)
    {
        CollisionDetector detector = Yard(out GameObject canvas, out GameObject[] feedingCams);
        Collider place = Place(name, "Finish", new Vector3(10f, 0f, 0f));

        detector.gameObject.SendMessage("OnTriggerEnter", place);

        Assert.False(canvas.activeSelf);
        Assert.True(detector.GetComponent<Rigidbody>().isKinematic);
        Assert.False(detector.cam1.activeSelf);
        Assert.True(feedingCams[cam].activeSelf);
        Assert.True(place.GetComponent<AudioSource>().enabled);
        Assert.True(place.GetComponent<AudioHandling>().enabled);
    }

    /// <summary>
    /// A Finish tag alone still hides the canvas and cam1. A name outside finish1 to finish3,
    /// though, opens no feeding camera and leaves the sound off.
    /// </summary>
    [Fact]
    public void CollisionDetectorOpensNoFeedingCameraForAnotherFinish()
    {
        CollisionDetector detector = Yard(out GameObject canvas, out GameObject[] feedingCams);
        Collider place = Place("finish4", "Finish", new Vector3(10f, 0f, 0f));

        detector.gameObject.SendMessage("OnTriggerEnter", place);

        Assert.False(canvas.activeSelf);
        Assert.False(detector.cam1.activeSelf);
        Assert.DoesNotContain(feedingCams, cam => cam.activeSelf);
        Assert.False(place.GetComponent<AudioSource>().enabled);
    }

    [Fact]
    public void CollisionDetectorShowsTheSellingCameraAtTheShop()
    {
        CollisionDetector detector = Yard(out GameObject canvas, out _);
        Collider shop = Place("sellingShop", "sellingShop", new Vector3(0f, 0f, -10f));

        detector.gameObject.SendMessage("OnTriggerEnter", shop);

        Assert.False(canvas.activeSelf);
        Assert.True(detector.GetComponent<Rigidbody>().isKinematic);
        Assert.True(detector.sellingCam.activeSelf);
        Assert.False(detector.cam1.activeSelf);
    }

    /// <summary>
    /// A rate of (1, 0.5) over 32 Updates of 1/16 s gives an offset of (2, 1). While the renderer
    /// is hidden, the written offset stays at 2 but the count goes on, so one visible frame later
    /// it reads 2 + 1 + 0.0625. Every step is exact in binary, hence the exact comparisons.
    /// </summary>
    [Fact]
    public void ScrollingUVsMovesTheOffsetAndKeepsCountingWhileHidden()
    {
        ScrollingUVs scrolling = Add<ScrollingUVs>("river");
        Renderer renderer = scrolling.gameObject.AddComponent<MeshRenderer>();
        Material material = new Material();
        renderer.materials = new Material[] { material };
        scrolling.uvAnimationRate = new Vector2(1f, 0.5f);

        EngineHost.Run(2f);
        Assert.Equal(2f, material.GetTextureOffset("_MainTex").x);
        Assert.Equal(1f, material.GetTextureOffset("_MainTex").y);

        renderer.enabled = false;
        EngineHost.Run(1f);
        Assert.Equal(2f, material.GetTextureOffset("_MainTex").x);
        renderer.enabled = true;
        EngineHost.Run(0.0625f);
        Assert.Equal(3.0625f, material.GetTextureOffset("_MainTex").x);
    }

    /// <summary>
    /// A scrollbar value of 0.75 lands on an axis value of 0.5, matching 0..1 mapped onto -1..1
    /// (0.75 × 2 - 1).
    /// </summary>
    [Fact]
    public void InputAxisScrollbarMapsItsValueToTheAxis()
    {
        InputAxisScrollbar scrollbar = Add<InputAxisScrollbar>("steering");
        scrollbar.axis = "Horizontal";

        scrollbar.HandleInput(0.75f);

        Assert.Equal(0.5f, Input.GetAxis("Horizontal"));
    }

    /// <summary>
    /// A multiplier of 2 over 10 s of frames should leave _Rotation at 20.
    /// </summary>
    [Fact]
    public void SkyboxRotationFollowsTime()
    {
        skyboxRotation rotation = Add<skyboxRotation>("sky");
        rotation.speedMultiplier = 2f;
        RenderSettings.skybox = new Material();

        EngineHost.Run(10f);

        Assert.Equal(20f, RenderSettings.skybox.GetFloat("_Rotation"));
    }
}
