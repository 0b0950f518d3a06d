using UnityEngine;

/// <summary>
/// Holds the field selection of the open scene.
/// </summary>
public class AdManager : MonoBehaviour
{
    public static selectionOfField field;
}
