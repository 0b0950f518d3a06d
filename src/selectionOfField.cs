/*
 * Runs the field-selection screen. On start it resets finished field progress in PlayerPrefs,
 * writes a harvester state, and shows an interstitial ad in one named scene. BtnHandler reads
 * modeSelection's static mode and per-field PlayerPrefs keys. From those it either loads scene 4
 * or 5 or shows a popup, and it records the chosen field in the static field string. Purchases go
 * through SuperSDK.Pay, and its success callback or the public Retry marks a field unlocked and
 * briefly shows tips. All progress lives in PlayerPrefs, so these choices persist between
 * sessions.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using APPTUTTi;

public class selectionOfField : MonoBehaviour
{
    /// <summary>
    /// Static, so the chosen key, such as "field3", survives the scene load that follows; it stays
    /// empty until a button handler sets it.
    /// </summary>
    public static string field = string.Empty;

    /// <summary>
    /// Hint object that Update hides on the first touch that begins while it is active.
    /// </summary>
    public GameObject hand;
    public GameObject popup;
    public GameObject field1Button;
    public GameObject field2Button;
    public GameObject field3Button;
    public GameObject field4Button;
    public GameObject field5Button;
    public GameObject field6Button;

    public GameObject loadingPanel;
    public GameObject purchasePanel;
    public GameObject tips;

    /// <summary>
    /// Feeds both the SuperSDK payment index (fieldNumber - 2) and the unlock key name, so the two
    /// must stay in step.
    /// </summary>
    int fieldNumber;

    // Use this for initialization
    void Start()
    {
        // Completed fields are reset each time this component starts, before any button can be
        // pressed.
        ResetFields();
        // Stores "bought" on every start, so BtnHandler's harvest checks find an owned harvester
        // unless other code changes the key in between.
        PlayerPrefs.SetString("Harvester", "bought");
        if (PlayerPrefs.GetString("Harvester") == "rented")
        {
            PlayerPrefs.SetString("Harvester", string.Empty);
        }
        // The interstitial is requested only when the active scene has this exact name; if the
        // scene is renamed, the ad is skipped silently.
        if (SceneManager.GetActiveScene().name == "selectionOfIeldScene")
        {
            SuperSDK.Instance.ShowInterstitial();
        }
        // Replaces any instance AdManager held before, so it refers to the most recently started
        // selection screen.
        AdManager.field = this;
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Only touch index 0 is checked; once the hand is hidden nothing here shows it again.
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began && hand.activeSelf)
            {
                hand.SetActive(false);
            }
        }
    }

    // Hides popup.
    public void HidePopUp()
    {
        popup.SetActive(false);
    }

    // Sets number of levels to 0 for every field that reached 4.
    void ResetFields()
    {
        // Field 1 uses the unsuffixed key "levelNumber", while fields 2 to 6 append their number.
        // A key never saved reads as 0 and is left alone, and only an exact 4 becomes 0, e.g. 3
        // stays 3.
        if (PlayerPrefs.GetInt("levelNumber") == 4)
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

    // Button handler.
    public void BtnHandler(string btn)
    {
        // Button to first field.
        if (btn == "field1")
        {
            // Checks if harvest mode.
            if (modeSelection.mode == "harvest")
            {
                // In harvest mode a field opens only when its level value is exactly 1 and its
                // ready flag is 1. With a bought or rented harvester scene 4 loads, and with an
                // empty harvester string scene 5 loads. Every other case shows the popup,
                // including a field that is not ready or any other harvester value.
                Debug.Log(PlayerPrefs.GetInt("levelNumber"));
                Debug.Log(PlayerPrefs.GetInt("field1isReady"));
                // If we finish whole field.
                if (PlayerPrefs.GetInt("levelNumber") == 1 && PlayerPrefs.GetInt("field1isReady") == 1)
                {
                    // Checks if harvester was bought or rented.
                    if (PlayerPrefs.GetString("Harvester") == "bought" || PlayerPrefs.GetString("Harvester") == "rented")
                    {
                        // Sets appropriate field and loads scene.
                        field = "field1";
                        // The loading panel is switched on before LoadScene, because the new scene
                        // replaces this one on a later frame and the panel covers that wait.
                        loadingPanel.SetActive(true);                        
                        SceneManager.LoadScene(4);
                        // The return is required: with a harvester present, the empty-harvester
                        // test below is false, so execution would fall into its else and show the
                        // popup while loading.
                        return;
                    }
                }
                // If we finish whole field but we don't have harvester.
                if (PlayerPrefs.GetInt("levelNumber") == 1 && PlayerPrefs.GetInt("field1isReady") == 1 && PlayerPrefs.GetString("Harvester") == string.Empty)
                {
                    // Goes to harvester shop scene.
                    field = "field1";
                    // The field is set here too, so it already holds the chosen key when scene 5
                    // loads.
                    loadingPanel.SetActive(true);
                    SceneManager.LoadScene(5);
                }
                else
                {
                    // Shows popup.
                    popup.SetActive(true);
                }
            }
            else
            {
                // If we are in free mode, loads only if level number for selected field is not 1.
                if (PlayerPrefs.GetInt("levelNumber") != 1)
                {
                    // In free mode, field 1 loads unless its level value is 1; e.g. values 0, 2 or
                    // 3 all load scene 4.
                    field = "field1";
                    Debug.Log(field);
                    loadingPanel.SetActive(true);                    
                    SceneManager.LoadScene(4);
                }
            }
        }
        else if (btn == "field2")
        {
            // Fields 2 to 6 repeat field 1's harvest logic with their own suffixed keys, such as
            // levelNumber2 and field2isReady.
            if (modeSelection.mode == "harvest")
            {
                Debug.Log(PlayerPrefs.GetInt("field2isReady"));
                Debug.Log(PlayerPrefs.GetString("Harvester"));
                Debug.Log(PlayerPrefs.GetInt("levelNumber2"));
                if (PlayerPrefs.GetInt("levelNumber2") == 1 && PlayerPrefs.GetInt("field2isReady") == 1)
                {
                    if (PlayerPrefs.GetString("Harvester") == "bought" || PlayerPrefs.GetString("Harvester") == "rented")
                    {
                        field = "field2";
                        loadingPanel.SetActive(true);                        
                        SceneManager.LoadScene(4);
                        return;
                    }
                }
                // If we finish whole field but we don't have harvester.
                if (PlayerPrefs.GetInt("levelNumber2") == 1 && PlayerPrefs.GetInt("field2isReady") == 1 && PlayerPrefs.GetString("Harvester") == string.Empty)
                {
                    field = "field2";
                    loadingPanel.SetActive(true);
                    SceneManager.LoadScene(5);
                }
                else
                {
                    popup.SetActive(true);
                }
            }
            else
            {
                // Free mode for fields 2 to 6 blocks a different value than field 1: only a level
                // value of 3 skips the load, so a value of 1 still loads scene 4 here.
                if (PlayerPrefs.GetInt("levelNumber2") != 3)
                {
                    field = "field2";
                    loadingPanel.SetActive(true);                    
                    SceneManager.LoadScene(4);
                }
            }
        }
        else if (btn == "field3")
        {
            if (modeSelection.mode == "harvest")
            {
                if (PlayerPrefs.GetInt("levelNumber3") == 1 && PlayerPrefs.GetInt("field3isReady") == 1)
                {
                    if (PlayerPrefs.GetString("Harvester") == "bought" || PlayerPrefs.GetString("Harvester") == "rented")
                    {
                        field = "field3";
                        loadingPanel.SetActive(true);                        
                        SceneManager.LoadScene(4);
                        return;
                    }
                }
                // If we finish whole field but we don't have harvester.
                if (PlayerPrefs.GetInt("levelNumber3") == 1 && PlayerPrefs.GetInt("field3isReady") == 1 && PlayerPrefs.GetString("Harvester") == string.Empty)
                {
                    field = "field3";
                    loadingPanel.SetActive(true);
                    SceneManager.LoadScene(5);
                }
                else
                {
                    popup.SetActive(true);
                }
            }
            else
            {
                if (PlayerPrefs.GetInt("levelNumber3") != 3)
                {
                    field = "field3";
                    loadingPanel.SetActive(true);                    
                    SceneManager.LoadScene(4);
                }
            }
        }
        else if (btn == "field4")
        {
            if (modeSelection.mode == "harvest")
            {
                if (PlayerPrefs.GetInt("levelNumber4") == 1 && PlayerPrefs.GetInt("field4isReady") == 1)
                {
                    if (PlayerPrefs.GetString("Harvester") == "bought" || PlayerPrefs.GetString("Harvester") == "rented")
                    {
                        field = "field4";
                        loadingPanel.SetActive(true);                        
                        SceneManager.LoadScene(4);
                        return;
                    }
                }
                // If we finish whole field but we don't have harvester.
                if (PlayerPrefs.GetInt("levelNumber4") == 1 && PlayerPrefs.GetInt("field4isReady") == 1 && PlayerPrefs.GetString("Harvester") == string.Empty)
                {
                    field = "field4";
                    loadingPanel.SetActive(true);
                    SceneManager.LoadScene(5);
                }
                else
                {
                    popup.SetActive(true);
                }
            }
            else
            {
                if (PlayerPrefs.GetInt("levelNumber4") != 3)
                {
                    field = "field4";
                    loadingPanel.SetActive(true);                    
                    SceneManager.LoadScene(4);
                }
            }
        }
        else if (btn == "field5")
        {
            if (modeSelection.mode == "harvest")
            {
                if (PlayerPrefs.GetInt("levelNumber5") == 1 && PlayerPrefs.GetInt("field5isReady") == 1)
                {
                    if (PlayerPrefs.GetString("Harvester") == "bought" || PlayerPrefs.GetString("Harvester") == "rented")
                    {
                        field = "field5";
                        loadingPanel.SetActive(true);                        
                        SceneManager.LoadScene(4);
                        return;
                    }
                }
                // If we finish whole field but we don't have harvester.
                if (PlayerPrefs.GetInt("levelNumber5") == 1 && PlayerPrefs.GetInt("field5isReady") == 1 && PlayerPrefs.GetString("Harvester") == string.Empty)
                {
                    field = "field5";
                    loadingPanel.SetActive(true);
                    SceneManager.LoadScene(5);
                }
                else
                {
                    popup.SetActive(true);
                }
            }
            else
            {
                if (PlayerPrefs.GetInt("levelNumber5") != 3)
                {
                    field = "field5";
                    loadingPanel.SetActive(true);                    
                    SceneManager.LoadScene(4);
                }
            }
        }
        else if (btn == "field6")
        {
            // Last branch; any btn string other than field1 to field6 matches none of the
            // branches, and the call does nothing.
            if (modeSelection.mode == "harvest")
            {
                if (PlayerPrefs.GetInt("levelNumber6") == 1 && PlayerPrefs.GetInt("field6isReady") == 1)
                {
                    if (PlayerPrefs.GetString("Harvester") == "bought" || PlayerPrefs.GetString("Harvester") == "rented")
                    {
                        field = "field6";
                        loadingPanel.SetActive(true);                        
                        SceneManager.LoadScene(4);
                        return;
                    }
                }
                // If we finish whole field but we don't have harvester.
                if (PlayerPrefs.GetInt("levelNumber6") == 1 && PlayerPrefs.GetInt("field6isReady") == 1 && PlayerPrefs.GetString("Harvester") == string.Empty)
                {
                    field = "field6";
                    loadingPanel.SetActive(true);
                    SceneManager.LoadScene(5);
                }
                else
                {
                    popup.SetActive(true);
                }
            }
            else
            {
                if (PlayerPrefs.GetInt("levelNumber6") != 3)
                {
                    field = "field6";
                    loadingPanel.SetActive(true);                    
                    SceneManager.LoadScene(4);
                }
            }
        }
    }

    // Starts payment process.
    public void PayField()
    {
        // Sends fieldNumber minus 2 as the payment index, e.g. fieldNumber 3 gives 1. Success
        // calls PayResult, while failure only logs the message and leaves the purchase panel open.
        SuperSDK.Instance.Pay(fieldNumber - 2, PayResult, (string errorMsg) => {
            Debug.Log("pay fail, errorMsg=" + errorMsg);
        });
    }

    // Gets actual payment result.
    void PayResult(int result)
    {
        // The result argument is only logged. The unlock key comes from fieldNumber, e.g. 3 writes
        // levelNumber3Unlocked = 1, which is separate from the levelNumber3 progress value.
        Debug.Log("Pay success!");
        Debug.Log("Unlock Field Number:" + result);
        purchasePanel.SetActive(false);
        PlayerPrefs.SetInt("levelNumber" + fieldNumber + "Unlocked",1);
        StartCoroutine(ShowTips());
    }

    // Gets payment result.
    public void Retry(string result)
    {
        // The panel is hidden before parsing, so if int.Parse throws on text that is not an
        // integer, the panel is already gone but nothing is saved.
        purchasePanel.SetActive(false);
        // Reverses PayField's offset: "1" parses to 1, plus 2 gives 3, which sets
        // levelNumber3Unlocked.
        PlayerPrefs.SetInt("levelNumber" + (int.Parse(result)+2) + "Unlocked", 1);
        StartCoroutine(ShowTips());
    }

    // Hide purchase panel.
    public void HidePurchasePanel()
    {
        purchasePanel.SetActive(false);
    }

    // Shows tips after purchase.
    IEnumerator ShowTips()
    {
        // Runs as a coroutine on this component; if it is disabled or destroyed during the
        // one-second wait, the line that hides tips never runs.
        tips.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        tips.SetActive(false);
    }

    // Goes back.
    public void Back()
    {
        // Returns to the scene at build index 2 without showing the loading panel.
        SceneManager.LoadScene(2);
    }
}
