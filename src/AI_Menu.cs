/*
 * Moves this object from one entry of Points to the next: each frame it turns toward the current
 * target and steps forward along its own facing. Once it is closer than stop to the target, it
 * picks the next point, and after the last point it calls Start again to go back to Points[0].
 * Start must run before Update, because targetobj is only set there. Points needs at least one
 * element.
 */
using UnityEngine;

public class AI_Menu : MonoBehaviour
{
    public float moveSpeed = 3f;
    public int rotationSpeed = 120;
    private float next;
    private Transform targetobj;
    public float stop;

    public Transform myTransform;
    public GameObject[] Points;
    public GameObject currentPoint;


    int index;
    public int tempIndex;
    public float ValueForAttack;

    // Use this for initialization
    void Start()
    {
        myTransform = this.gameObject.transform;
        index = 0;
        currentPoint = Points[index];
        targetobj = currentPoint.transform;




    }

    // Update is called once per frame
    void Update()
    {

        if (Points[0] != null)
        {
            float distance = Vector3.Distance(myTransform.position, targetobj.position);

            if (distance >= stop)
            {
                
                // Slerp clamps t to the range 0 to 1. With rotationSpeed 120 and a frame of 0.016
                // s, t is about 1.92, so the turn finishes in that frame at common frame rates.
                myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(targetobj.position - myTransform.position), rotationSpeed * Time.deltaTime);
                myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(targetobj.position - myTransform.position), rotationSpeed * Time.deltaTime);
                // The object moves along its own forward axis, so its path follows the rotation
                // set above.
                myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;


            }
            else if (distance <= stop)
            {
                // The index goes up only while it is below the last valid index, so it never goes
                // past Points.Length - 1.
                if (index < (Points.Length-1))

                {
                    index++;

                    tempIndex = index;

                    currentPoint = Points[index];
                    targetobj = currentPoint.transform;
                    myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(targetobj.position - myTransform.position), rotationSpeed * Time.deltaTime);

                }
                else
                {
                    index = 0;
                    tempIndex = index;
                    // Calling Start again sets currentPoint and targetobj back to Points[0], so
                    // the route repeats.
                    Start();

                }

            }


        }


    }
}
