using APPTUTTi;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene, with no saved preferences, no input and the scripts'
/// shared state as a new game has it.
/// </summary>
public abstract class NewScene
{
    protected NewScene()
    {
        SceneManager.LoadScene(0);
        PlayerPrefs.DeleteAll();
        Time.time = 0f;
        Input.touches = new Touch[0];
        CrossPlatformInputManager.SetAxis("Vertical", 0f);
        CrossPlatformInputManager.SetAxis("Horizontal", 0f);
        CrossPlatformInputManager.SetAxis("Jump", 0f);
        buttons.tractorOn = false;
        buttons.waterPressed = false;
        modeSelection.mode = null;
        selectionOfField.field = string.Empty;
        SuperSDK.Instance.paysForTest = false;
        EngineHost.buildScenes = new string[0];
    }

    protected static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }
}
