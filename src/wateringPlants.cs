/*
 * Grows a progress bar while buttons.waterPressed is set, swaps planes after ten seconds, then
 * completes the level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class wateringPlants : MonoBehaviour {

    public GameObject water1;
    public GameObject water2;
    public GameObject water3;
    public GameObject water4;
    public GameObject levelComplete;
    /// <summary>
    /// Static and reset in Start, so watering time counts from zero each time this component
    /// starts.
    /// </summary>
    public static float counter;
    public GameObject water;
    private RectTransform objectRectTransform;
    public GameObject wateredPlane;
    public GameObject defaultPlane;
    // Use this for initialization
    void Start () {
        counter = 0f;
        objectRectTransform = GameObject.Find("progressbar").GetComponent<RectTransform>();
    }
	
	// Update is called once per frame
	void Update () {
        if (buttons.waterPressed)
        {            
            counter += Time.deltaTime; 
            // Width grows by counter/20 per frame, so growth speeds up: at counter 10 each frame
            // adds 0.5.
            objectRectTransform.sizeDelta = new Vector2(objectRectTransform.rect.width + (counter/20f), objectRectTransform.rect.height);
            if (counter >= 15.5f)
            {
                // No flag guards this check, so a new coroutine starts every frame while watering
                // continues past 15.5.
                StartCoroutine("wateringComplete");
            }
            if(counter > 10f)
            {
                wateredPlane.SetActive(true);
                defaultPlane.SetActive(false);
            }
        }
    }
    IEnumerator wateringComplete()
    {
        ColliderDetectionForMesh.isLevelCompleted = true;
        yield return new WaitForSeconds(0.5f);
        water1.SetActive(false);
        water2.SetActive(false);
        water3.SetActive(false);
        water4.SetActive(false);
        levelComplete.SetActive(true);
    }
}
