// Stands in for the vehicle physics asset's controller, which can't be had here: physics would set
// the speed; the host's part sets it.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public float speed;
}
