using UnityEngine;
using UnityEngine.SceneManagement;

public class CanyasScript : MonoBehaviour
    {
    public GameObject purchaseFailed;
    
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void CloseButton()
    {
        purchaseFailed.SetActive(false);
    }

    public void menuButton()
    {
        // Loads by build index: menu is 1, next is 2, so reordering build settings changes these.
        SceneManager.LoadScene(1);
    }

    public void NextButton()
    {
        SceneManager.LoadScene(2);

    }

}
