using UnityEngine;

/// <summary>
/// The vehicle and watering buttons' state, read by the scripts.
/// </summary>
public class buttons : MonoBehaviour
{
    public static bool tractorOn;
    public static bool waterPressed;
}
