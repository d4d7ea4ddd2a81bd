/*
 * Moves a helicopter, or a boat, along scripted paths using coroutines. Start records
 * initialPoint's position and waits for Constants.BeginPressed. HeliFlight runs only when the
 * gameplay tutorial has been done and shouldComeFlying is set. It flies level to above EndPoint,
 * turns to EndPoint's facing, descends, then sends each prisoner toward the ride. HeliFlyBack and
 * moveBoat are public entry points that start the return flight or an endless forward drive.
 */
using UnityEngine;
using System.Collections;

public class HeliMovement : MonoBehaviour
{

    public Transform initialPoint;
    Vector3 StartPoint;
    public Transform EndPoint;

    int index = 0;
    Quaternion targetRotation;

    public PrisonerBehaviour[] PrisonerScript;

    public float Speed = 50f;
    /// <summary>
    /// Any distance within 5 units counts as arriving.
    /// </summary>
    float Threshold = 5;
    float rotThreshold = 1f;
    public bool flyback = true;
    public bool shouldComeFlying=false;
    // Use this for initialization
    IEnumerator Start()
    {
        if (initialPoint)
            StartPoint = initialPoint.position;
        while (!Constants.BeginPressed)
            yield return new WaitForSeconds(0.1f);
        if(Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial() && shouldComeFlying)
        StartCoroutine("HeliFlight");
    }

    // Update is called once per frame
    void Update()
    {

    }


    IEnumerator HeliFlight()
    {
        Vector3 TargetPoint = new Vector3(EndPoint.position.x, StartPoint.y, EndPoint.position.z);
        // Nothing steers here; the heli only advances along its current forward, so the loop ends
        // only when that heading passes within Threshold of the point.
        while (Vector3.Distance(TargetPoint, transform.position) > Threshold)
        {
            transform.Translate(transform.forward * Speed * Time.deltaTime, Space.World);
            yield return null;
        }
        TargetPoint = new Vector3(EndPoint.position.x, EndPoint.position.y, EndPoint.position.z);
        targetRotation = Quaternion.LookRotation(EndPoint.forward);
        while (Vector3.Distance(TargetPoint, transform.position) > Threshold)
        {
            // It first turns until its yaw is within 1 degree of the target, then sinks along its
            // local down at half speed.
            if (Constants.AngleDiff(transform.rotation.eulerAngles.y, targetRotation.eulerAngles.y) > rotThreshold)
                transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.deltaTime * 0.5f);
            else
                transform.Translate(-1 * transform.up * Speed / 2 * Time.deltaTime, Space.World);
            yield return null;
        }
        foreach (PrisonerBehaviour pb in PrisonerScript)
            pb.GoTowardsRide();

        yield return new WaitForSeconds(5f);
    }


    public void HeliFlyBack()
    {
        StartCoroutine("FlyBack");
    }
    IEnumerator FlyBack()
    {
        yield return new WaitForSeconds(3f);
        Vector3 TargetPoint = new Vector3(EndPoint.position.x, StartPoint.y, EndPoint.position.z);
        // After 3 s it rises along its local up at half speed while turning toward StartPoint,
        // then backs along -forward until it is within Threshold of the start.
        targetRotation = Quaternion.LookRotation(StartPoint - TargetPoint);
        Debug.Log("Rising" + Vector3.Distance(TargetPoint, transform.position));

        while (Vector3.Distance(TargetPoint, transform.position) > Threshold)
        {
            transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.deltaTime * 2);
            Debug.Log(Vector3.Distance(TargetPoint, transform.position));
            transform.Translate(transform.up * Speed / 2 * Time.deltaTime, Space.World);
            yield return null;
        }
        TargetPoint = new Vector3(StartPoint.x, StartPoint.y, StartPoint.z);
        while (Vector3.Distance(TargetPoint, transform.position) > Threshold)
        {
            Debug.Log(Vector3.Distance(TargetPoint, transform.position));
            transform.Translate(-1 * transform.forward * Speed / 2 * Time.deltaTime, Space.World);
            yield return null;
        }
    }
    public void moveBoat()
    {
        StartCoroutine("moveBoatForward");
    }
    IEnumerator moveBoatForward()
    {
        yield return new WaitForSeconds(3f);
        // This never ends on its own; only stopping the coroutine or disabling the object halts
        // the boat.
        while (true)
        {
            transform.Translate(transform.forward * Speed / 2 * Time.deltaTime, Space.World);
            yield return null;
        }
    }
}
