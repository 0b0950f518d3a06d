/*
 * Drives the field selection screen through its public methods and checks PlayerPrefs, the active
 * build scene and which panels are shown. Each test builds a fresh selectionOfField with
 * Selection. Tests about Start first run EngineHost briefly. Static state such as
 * modeSelection.mode and SuperSDK.Instance.paysForTest is set per test, on top of the reset done
 * by NewScene.
 */
using APPTUTTi;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class FieldSelectionTests : NewScene
{
    /// <summary>
    /// Popup, loading panel and tips start hidden, while hand and purchasePanel stay active as new
    /// GameObjects are, so assertions show what a method changed.
    /// </summary>
    static selectionOfField Selection()
    {
        selectionOfField selection = Add<selectionOfField>("selection");
        selection.hand = new GameObject("hand");
        selection.popup = new GameObject("popup");
        selection.popup.SetActive(false);
        selection.loadingPanel = new GameObject("loadingPanel");
        selection.loadingPanel.SetActive(false);
        selection.purchasePanel = new GameObject("purchasePanel");
        selection.tips = new GameObject("tips");
        selection.tips.SetActive(false);
        return selection;
    }

    [Fact]
    public void StartWrapsCountersAtFourAndRegistersWithAdManager()
    {
        // On Start, counters at 4 wrap to 0 and one at 3 is kept. Start also writes Harvester
        // "bought" and registers the screen as AdManager.field.
        PlayerPrefs.SetInt("levelNumber", 4);
        PlayerPrefs.SetInt("levelNumber6", 4);
        PlayerPrefs.SetInt("levelNumber3", 3);
        selectionOfField selection = Selection();

        EngineHost.Run(0.0625f);

        Assert.Equal(0, PlayerPrefs.GetInt("levelNumber"));
        Assert.Equal(0, PlayerPrefs.GetInt("levelNumber6"));
        Assert.Equal(3, PlayerPrefs.GetInt("levelNumber3"));
        Assert.Equal("bought", PlayerPrefs.GetString("Harvester"));
        Assert.Same(selection, AdManager.field);
    }

    [Fact]
    public void StartAsksForTheInterstitialOnlyOnItsScene()
    {
        // Only build index 2 carries this scene name. Start on scene 0 must request no
        // interstitial, and after loading index 2 it must request exactly one.
        EngineHost.buildScenes = new string[] { "splash", "menu", "selectionOfIeldScene" };
        int before = SuperSDK.Instance.interstitialRequests;
        Selection();
        EngineHost.Run(0.0625f);
        Assert.Equal(before, SuperSDK.Instance.interstitialRequests);

        SceneManager.LoadScene(2);
        Selection();
        EngineHost.Run(0.0625f);
        Assert.Equal(before + 1, SuperSDK.Instance.interstitialRequests);
    }

    [Fact]
    public void ATouchHidesTheHand()
    {
        selectionOfField selection = Selection();
        EngineHost.Run(0.0625f);
        Assert.True(selection.hand.activeSelf);

        // One touch in the Began phase hides the hand that Start left visible.
        Input.touches = new Touch[] { new Touch { phase = TouchPhase.Began } };
        EngineHost.Run(0.0625f);

        Assert.False(selection.hand.activeSelf);
    }

    [Theory]
    [InlineData("field1", "levelNumber", "field1isReady")]
    [InlineData("field6", "levelNumber6", "field6isReady")]
    public void HarvestModeLoadsAReadyFieldWithTheHarvester(string btn, string counter, string ready)
    {
        modeSelection.mode = "harvest";
        // Counter 1 plus the ready flag makes the field harvestable. With a rented Harvester, the
        // handler loads build index 4, records the button as the field and shows the loading
        // panel.
        PlayerPrefs.SetInt(counter, 1);
        PlayerPrefs.SetInt(ready, 1);
        PlayerPrefs.SetString("Harvester", "rented");
        selectionOfField selection = Selection();

        selection.BtnHandler(btn);

        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(btn, selectionOfField.field);
        Assert.True(selection.loadingPanel.activeSelf);
        Assert.False(selection.popup.activeSelf);
    }

    [Fact]
    public void HarvestModeSendsAReadyFieldWithoutHarvesterToTheShop()
    {
        modeSelection.mode = "harvest";
        // Harvester is unset, because NewScene deleted all PlayerPrefs, so the same ready field
        // loads build index 5 instead.
        PlayerPrefs.SetInt("levelNumber3", 1);
        PlayerPrefs.SetInt("field3isReady", 1);
        selectionOfField selection = Selection();

        selection.BtnHandler("field3");

        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal("field3", selectionOfField.field);
        Assert.True(selection.loadingPanel.activeSelf);
    }

    [Fact]
    public void HarvestModeShowsThePopupForAFieldNotReady()
    {
        modeSelection.mode = "harvest";
        // There is no field2isReady flag, so only the popup opens. The scene stays 0 and field
        // keeps the empty value NewScene gave it.
        PlayerPrefs.SetInt("levelNumber2", 1);
        PlayerPrefs.SetString("Harvester", "bought");
        selectionOfField selection = Selection();

        selection.BtnHandler("field2");

        Assert.True(selection.popup.activeSelf);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(string.Empty, selectionOfField.field);

        selection.HidePopUp();
        Assert.False(selection.popup.activeSelf);
    }

    [Theory]
    [InlineData("field1", "levelNumber", 1, 3)]
    [InlineData("field5", "levelNumber5", 3, 1)]
    public void FreeModeBlocksAFieldOnlyAtItsCounter(string btn, string counter, int blocked, int open)
    {
        // The blocking value differs per field: field1 is blocked at 1 and open at 3, and field5
        // is the reverse. A blocked press loads nothing and shows no loading panel.
        modeSelection.mode = "free";
        PlayerPrefs.SetInt(counter, blocked);
        selectionOfField selection = Selection();

        selection.BtnHandler(btn);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.False(selection.loadingPanel.activeSelf);

        PlayerPrefs.SetInt(counter, open);
        selection.BtnHandler(btn);
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(btn, selectionOfField.field);
        Assert.True(selection.loadingPanel.activeSelf);
    }

    [Fact]
    public void BackLoadsSceneTwo()
    {
        Selection().Back();

        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void AnUnpaidFieldStaysLocked()
    {
        selectionOfField selection = Selection();

        selection.PayField();

        // A failed payment leaves the panel shown, writes no unlock for field 0 and keeps the tips
        // hidden.
        Assert.True(selection.purchasePanel.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("levelNumber0Unlocked"));
        Assert.False(selection.tips.activeSelf);

        selection.HidePurchasePanel();
        Assert.False(selection.purchasePanel.activeSelf);
    }

    [Fact]
    public void APaidFieldUnlocksAndShowsTipsForASecond()
    {
        selectionOfField selection = Selection();
        // With paysForTest on, the panel closes, levelNumber0Unlocked becomes 1, and the tips show
        // and then hide within the next 1.0625 seconds.
        SuperSDK.Instance.paysForTest = true;

        selection.PayField();

        Assert.False(selection.purchasePanel.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("levelNumber0Unlocked"));
        Assert.True(selection.tips.activeSelf);
        EngineHost.Run(1.0625f);
        Assert.False(selection.tips.activeSelf);
    }

    [Fact]
    public void RetryUnlocksTheFieldTwoAboveItsProduct()
    {
        selectionOfField selection = Selection();

        // For the argument "1", the key written is levelNumber3Unlocked, two above it.
        selection.Retry("1");

        Assert.False(selection.purchasePanel.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("levelNumber3Unlocked"));
        Assert.True(selection.tips.activeSelf);
    }

    [Fact]
    public void CanyasScriptClosesTheFailureAndLoadsMenuOrNext()
    {
        CanyasScript canvas = Add<CanyasScript>("Canvas");
        canvas.purchaseFailed = new GameObject("purchaseFailed");

        // CloseButton hides the failure panel. menuButton loads build index 1 and NextButton loads
        // index 2.
        canvas.CloseButton();
        Assert.False(canvas.purchaseFailed.activeSelf);

        canvas.menuButton();
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        canvas.NextButton();
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }
}
