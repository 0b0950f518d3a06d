/*
 * Points arrow at the object tagged Finish. If there is none, it points at the object tagged
 * sellingShop. It also handles this vehicle entering either trigger. On a Finish trigger it hides
 * RCCCanvas, freezes the Rigidbody and turns off cam1. Then, based on the trigger's name, it turns
 * on that trigger's audio and AudioHandling and activates the matching FeedingCam. On a
 * sellingShop trigger it shows sellingCam instead.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CollisionDetector : MonoBehaviour {
    public GameObject arrow;
    public GameObject cam1;
    public GameObject finish;
    public GameObject selling;
    public GameObject sellingCam;
    public GameObject[] FeedingCam;
    // Use this for initialization
    void Start () {
       // The targets are looked up only once. An object that gets a tag later is not picked up.
       finish = GameObject.FindGameObjectWithTag("Finish");
        selling = GameObject.FindGameObjectWithTag("sellingShop");






    }
	
	// Update is called once per frame
	void Update () {
		// Finish comes first, so the arrow only points at the shop when there is no Finish object.
		if (finish!=null)
        {
            
        
        arrow.transform.LookAt(finish.transform);
        }
      else if (selling != null)
        {
            arrow.transform.LookAt(selling.transform);
        }
	}
    private void OnTriggerEnter(Collider col)
    {


        if (col.gameObject.tag == "Finish")
        {

            // GameObject.Find only returns active objects, so RCCCanvas must be active when this
            // runs.
            GameObject.Find("RCCCanvas").SetActive(false);
            // Making the Rigidbody kinematic takes it out of physics, so the vehicle stays where
            // it stopped.
            this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            cam1.SetActive(false);
            // finish1, finish2 and finish3 map to FeedingCam indices 0, 1 and 2. Any other name
            // gets only the shared steps above.
            if (col.gameObject.name == "finish1")
            {
                col.gameObject.GetComponent<AudioSource>().enabled = true;
                col.gameObject.GetComponent<AudioHandling>().enabled = true;
                FeedingCam[0].SetActive(true);
               


            }

            else if (col.gameObject.name == "finish2")
            {
                col.gameObject.GetComponent<AudioSource>().enabled = true;
                col.gameObject.GetComponent<AudioHandling>().enabled = true;
                FeedingCam[1].SetActive(true);
            }

            else if (col.gameObject.name == "finish3")
            {
                col.gameObject.GetComponent<AudioSource>().enabled = true;
                col.gameObject.GetComponent<AudioHandling>().enabled = true;
                FeedingCam[2].SetActive(true);


            }



        }
        else if (col.gameObject.tag == "sellingShop")
        {
            GameObject.Find("RCCCanvas").SetActive(false);
            this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            sellingCam.SetActive(true);

            cam1.SetActive(false);

        }
    }
}
