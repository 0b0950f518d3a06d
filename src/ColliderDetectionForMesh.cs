using UnityEngine;

/// <summary>
/// Whether the level of the open scene is completed.
/// </summary>
public class ColliderDetectionForMesh : MonoBehaviour
{
    public static bool isLevelCompleted;
}
