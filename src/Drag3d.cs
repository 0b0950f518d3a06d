/*
 * Lets the player drag this object at a fixed distance from the camera. When the object overlaps a
 * trough or selling trigger, it writes the result to PlayerPrefs and shows levelComplete after a
 * delay. selectionOfField.field decides which trough's collider Start turns on and which crop's
 * keys a sale resets. modeSelection.mode decides whether a green plane appears and the mesh is
 * hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Drag3d : MonoBehaviour {
    /// <summary>
    /// This is used as the z value for ScreenToWorldPoint, meaning the depth in world units in
    /// front of the camera.
    /// </summary>
    private float distance = 127.0f;
   
    public GameObject trough1;
    public GameObject trough2;
    public Vector3 startposition;
    public GameObject greenPlane1;
    public GameObject greenPlane2;
    public GameObject levelComplete;
    // Use this for initialization
    void Start () {

        // field1 and field2 turn on trough1, and field3 and field4 turn on trough2. Any other
        // field leaves both colliders as they are.
        if (selectionOfField.field == "field1"  ||selectionOfField.field == "field2")
        {
            trough1.GetComponent<BoxCollider>().enabled = true;
        }

        if (selectionOfField.field == "field3" || selectionOfField.field == "field4")
        {
            trough2.GetComponent<BoxCollider>().enabled = true;

        }


    }


    void OnMouseDown()
    {

    }

    /// <summary>
    /// on mouse drag
    /// </summary>
    void OnMouseDrag()
    {
        Debug.Log("field = " + selectionOfField.field);


        // The object's position is set straight to the point under the cursor, with no offset from
        // where the press happened.
        transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance));





    }


    /// <summary>
    /// OnTriggerStay runs on every physics step while the objects overlap. So levelCompleted is
    /// started again on each step, and the keys are written again each time.
    /// </summary>
    void OnTriggerStay(Collider col)
    {
        if (col.transform.tag == "trough")
        {


            StartCoroutine(levelCompleted(greenPlane1));
            PlayerPrefs.SetInt("CowFood", 0);
                // FirstFeed changes from 0 to 1 on the first cow feeding and then stays at 1.
                if(PlayerPrefs.GetInt("FirstFeed",0)==0)
                {
                    PlayerPrefs.SetInt("FirstFeed", 1);
                }

        }



        else if (col.transform.tag == "trough1")
        {


            StartCoroutine(levelCompleted(greenPlane2));
            PlayerPrefs.SetInt("GoatFood", 0);

        }

        else if (col.transform.tag == "trough2")
        {

            StartCoroutine(levelCompleted(greenPlane1));
            PlayerPrefs.SetInt("ChickenFood", 0);

        }


        else if (col.transform.tag == "selling")
        {
            // field4, field5 and field6 clear their own crop's sale key and level counter. Other
            // fields still go on to complete the level.
            if (selectionOfField.field == "field4")
            {
                PlayerPrefs.SetInt("SunflowerForSale", 0);
                PlayerPrefs.SetInt("levelNumber4", 0);
            }

            else if (selectionOfField.field == "field5")
            {
                PlayerPrefs.SetInt("PumpkinForSale", 0);
                PlayerPrefs.SetInt("levelNumber5", 0);
            }

            else if (selectionOfField.field == "field6")
            {
                PlayerPrefs.SetInt("CabbageForSale", 0);

                PlayerPrefs.SetInt("levelNumber6", 0);
            }
            StartCoroutine(levelCompleted(greenPlane2));
            Debug.Log(PlayerPrefs.GetInt("PumpkinForSale"));

        }
    }





    /// <summary>
    /// In feed mode, the plane is shown and the mesh hidden at once. After one second the counters
    /// are reset and levelComplete is shown. The second wait has nothing after it.
    /// </summary>
    IEnumerator levelCompleted(GameObject plane)
    {
        if (modeSelection.mode == "feed")
        {
            plane.SetActive(true);
            this.gameObject.GetComponent<MeshRenderer>().enabled = false;
        }
        yield return new WaitForSeconds(1);
        ResetScores();
        levelComplete.SetActive(true);

        yield return new WaitForSeconds(1);



    }

    /// <summary>
    /// Each of the six level counters that has reached 4 goes back to 0, and the others are left
    /// alone. For example, levelNumber3 = 4 becomes 0, while 3 stays 3. The first counter uses the
    /// key "levelNumber" with no suffix.
    /// </summary>
    void ResetScores()

    {
        if (PlayerPrefs.GetInt("levelNumber")==4)
        {
            PlayerPrefs.SetInt("levelNumber", 0);
        }

        if (PlayerPrefs.GetInt("levelNumber2") == 4)
        {
            PlayerPrefs.SetInt("levelNumber2", 0);
        }

        if (PlayerPrefs.GetInt("levelNumber3") == 4)
        {
            PlayerPrefs.SetInt("levelNumber3", 0);
        }
        if (PlayerPrefs.GetInt("levelNumber4") == 4)
        {
            PlayerPrefs.SetInt("levelNumber4", 0);
        }
        if (PlayerPrefs.GetInt("levelNumber5") == 4)
        {
            PlayerPrefs.SetInt("levelNumber5", 0);
        }
        if (PlayerPrefs.GetInt("levelNumber6") == 4)
        {
            PlayerPrefs.SetInt("levelNumber6", 0);
        }

    }

}
