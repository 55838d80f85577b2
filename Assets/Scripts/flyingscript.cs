/*
 * Moves the object around a loop of three waypoints, a to b to c and back to a, turning smoothly
 * toward the current target while stepping toward it at a fixed speed. Three flags select the
 * current target, and after each move a proximity test against every point picks the next one.
 * Only the x and z distances count, within 3 units on each axis, so height differences are
 * ignored. All three point references must be assigned, because Update reads each of them every
 * frame.
 */
using System;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class flyingscript : MonoBehaviour
{
    public GameObject pointa;
    public GameObject pointb;
    public GameObject pointc;
    /// <summary>
    /// At most one of these flags is true, and it names the waypoint currently being approached.
    /// </summary>
    private bool pA;
    private bool pB;
    private bool pC;
    /// <summary>
    /// Units per second, because it is scaled by Time.deltaTime: 5 covers 0.1 units in a 0.02 s
    /// frame.
    /// </summary>
    public int speed;

    public flyingscript()
    {
        pA = true;
        speed = 5;
    }

    public virtual void Start()
    {
        pA = true;
    }

    public virtual void Update()
    {
        if (pA)
        {

            Vector3 target = pointa.transform.position;
            Quaternion targetRotation = Quaternion.LookRotation(target - transform.position, Vector3.up);
            // A factor of 2 times deltaTime turns a fraction of the remaining angle each frame,
            // about 4% at 0.02 s.
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * 2f);
            transform.position = Vector3.MoveTowards(transform.position, pointa.transform.position, Time.deltaTime * speed);
        }
        else if (pB)
        {

            Vector3 target = pointb.transform.position;
            Quaternion targetRotation = Quaternion.LookRotation(target - transform.position, Vector3.up);
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * 2f);
            transform.position = Vector3.MoveTowards(transform.position, pointb.transform.position, Time.deltaTime * speed);
        }
        else if (pC)
        {

            Vector3 target = pointc.transform.position;
            Quaternion targetRotation = Quaternion.LookRotation(target - transform.position, Vector3.up);
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * 2f);
            transform.position = Vector3.MoveTowards(transform.position, pointc.transform.position, Time.deltaTime * speed);
        }

        // Box test, inclusive: at x = a.x + 3 it still passes and at a.x + 3.1 it fails; a pass
        // switches the target to b.
        if (!(transform.position.x > pointa.transform.position.x + 3))
        {
            if (!(transform.position.x < pointa.transform.position.x - 3))
            {
                if (!(transform.position.z > pointa.transform.position.z + 3))
                {
                    if (!(transform.position.z < pointa.transform.position.z - 3))
                    {
                        pB = true;
                        pA = false;
                        pC = false;
                    }
                }
            }
        }

        if (!(transform.position.x > pointb.transform.position.x + 3))
        {
            if (!(transform.position.x < pointb.transform.position.x - 3))
            {
                if (!(transform.position.z > pointb.transform.position.z + 3))
                {
                    if (!(transform.position.z < pointb.transform.position.z - 3))
                    {
                        pB = false;
                        pA = false;
                        pC = true;
                    }
                }
            }
        }

        // Runs last, so inside overlapping boxes the last matching test sets the next target;
        // reaching c restarts the loop at a.
        if (!(transform.position.x > pointc.transform.position.x + 3))
        {
            if (!(transform.position.x < pointc.transform.position.x - 3))
            {
                if (!(transform.position.z > pointc.transform.position.z + 3))
                {
                    if (!(transform.position.z < pointc.transform.position.z - 3))
                    {
                        pB = false;
                        pA = true;
                        pC = false;
                    }
                }
            }
        }
    }

}
