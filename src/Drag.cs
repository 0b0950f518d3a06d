/*
 * Raises down, move and up events for mouse input on this object's collider. On release it snaps
 * the object back to the position it stored at press time; it does not move the object during the
 * drag. setPosOnUP is static, so all Drag instances share one stored position.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[RequireComponent(typeof(BoxCollider2D))]
public class Drag : MonoBehaviour
{




    private Vector3 screenPoint;
    private Vector3 offset;
    public static Vector2 setPosOnUP;

    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    // Use this for initialization
    void Start()
    {


        // Start also stores the position and raises ActionDownEvent. Only handlers that were added
        // before Start runs will receive it.
        setPosOnUP = transform.position;

        if (ActionDownEvent != null)
            ActionDownEvent();
    }


    private void OnMouseDown()
    {


        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        setPosOnUP = transform.position;

        if (ActionDownEvent != null)
            ActionDownEvent();


    }

    private void OnMouseDrag()
    {
        if (ActionMoveEvent != null)
            ActionMoveEvent();
    }

    private void OnMouseUp()
    {
        Cursor.visible = true;

        // The object always goes back to setPosOnUP, which another Drag instance may have
        // overwritten since the press.
        transform.position = setPosOnUP;


        if (ActionUpEvent != null)
            ActionUpEvent();
    }
}
