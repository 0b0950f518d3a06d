using UnityEngine;

public class skyboxRotation : MonoBehaviour
{
	//Declare public values
    public float speedMultiplier = 1f;	//This determines how fast the Skybox rotates. Positive values will rotate it one way and negative values will rotate it the other way (you can have skies spinning really fast or even do things like rotate it backwards)
	
	// Use this for initialization
	void Start () {
		//I don't really have anything that I want this to do in Start(). I kept it simple by leaving it empty.
	}
	
	// Update is called once per frame
	void Update () {
        // Rotation grows with Time.time with no wrap; with speedMultiplier 2 the value reads 20
        // after 10 seconds.
        RenderSettings.skybox.SetFloat("_Rotation", Time.time * speedMultiplier);   //This line sends the current time (Time.time) to the shader as a rotation value. The shader does the math
	}
}
