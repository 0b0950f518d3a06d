using UnityEngine;

/// <summary>
/// The chosen game mode: "harvest", "feed", or anything else for free mode.
/// </summary>
public class modeSelection : MonoBehaviour
{
    public static string mode;
}
