using System;
using UnityEngine;

/// <summary>
/// Feeds throttle, steering and vertical input to the DroneMovementScript on the same object each
/// physics step.
/// </summary>
public class DroneAIControl : MonoBehaviour
{

    public float sensorLength;
    public Transform midSensorTransform;
    public Transform midLeftSensorTransform;
    public Transform midRightSensorTransform;
    public float sensorAngle = 10;

    private float avoidSentivity;
    private float forwardSentivity;
    private float downSenstivity;

    private bool isAccel  = true;

    public bool isAdvanceAI = false;

    [SerializeField] [Range(0, 1)] private float m_CautiousSpeedFactor = 0.05f;               // Percentage of max speed to use when being maximally cautious
    [SerializeField] [Range(0, 180)] private float m_CautiousMaxAngle = 50f;                  // Angle of approaching corner to treat as warranting maximum caution
    [SerializeField] private float m_CautiousMaxDistance = 100f;                              // Distance at which distance-based cautiousness begins
    [SerializeField] private float m_CautiousAngularVelocityFactor = 30f;                     // How cautious the AI should be when considering its own current angular velocity (i.e. easing off acceleration if spinning!)
    [SerializeField] private float m_SteerSensitivity = 0.05f;                                // How sensitively the AI uses steering input to turn to the desired direction
    [SerializeField] private float m_AccelSensitivity = 0.04f;                                // How sensitively the AI uses the accelerator to reach the current desired speed
    [SerializeField] private float m_BrakeSensitivity = 1f;                                   // How sensitively the AI uses the brake to reach the current desired speed
    [SerializeField] private float m_LateralWanderDistance = 3f;                              // How far the AI wanders laterally across the target's center line
    [SerializeField] private float m_LateralWanderSpeed = 0.1f;                               // How fast the AI wanders laterally across the target's center line
    [SerializeField] [Range(0, 1)] private float m_AccelWanderAmount = 0.1f;                  // How much the AI wanders (i.e. varies) acceleration
    [SerializeField] private float m_AccelWanderSpeed = 0.1f;                                 // How fast the AI varies its acceleration (relates to m_AccelWanderAmount)
    [SerializeField] private BrakeCondition m_BrakeCondition = BrakeCondition.TargetDistance; // What should the AI consider when accelerating/braking?
    [SerializeField] private bool m_Driving;                                                  // Whether the AI is currently actively driving or stopped.
    [SerializeField] private Transform m_Target;                                              // 'Target' the target object to aim for.
    [SerializeField] private bool m_StopWhenTargetReached;                                    // Should the drone switch to the next waypoint when it reaches the target?
    [SerializeField] private float m_ReachTargetThreshold = 2;                                // Proximity to target to consider we 'reached' it.

    public float reverseThreshold = 10;
    public float reverseAfterSec = 3;

    private float reverseTime;
    private float reverseThresholdLocal;


    private float m_RandomPerlin;             // Used for offsets to wander, made unique for each agent on Start()
    private DroneMovementScript m_CarController; // Reference to actual drone controller we want to control
    private float m_AvoidOtherCarTime;        // Time until which to avoid the car we recently collided with
    private float m_AvoidOtherCarSlowdown;    // how much to slow down due to colliding with another car, whilst avoiding
    private float m_AvoidPathOffset;          // direction (-1 or 1) in which to offset path to avoid other car, whilst avoiding
    private Rigidbody m_Rigidbody;

    private bool reverse;
    private bool targetReached = false;

    public float CollisionThreshold = 3;
    private float collisionTime;

    private void Awake()
    {
        // Working copies of the inspector timings, so the countdowns can be reset to them.
        reverseTime = reverseAfterSec;
        reverseThresholdLocal = reverseThreshold;
        collisionTime = CollisionThreshold;
        // get the car controller
        m_CarController = GetComponent<DroneMovementScript>();
        // Per-drone noise row in 0..100, so drones sharing a target do not wander in step.
        m_RandomPerlin = UnityEngine.Random.value * 100;
        m_Rigidbody = GetComponent<Rigidbody>();
    }
    private void FixedUpdate()
    {

        // With no target or driving off, all inputs are zeroed every physics step.
        if (m_Target == null || !m_Driving)
        {
            // Car should not be moving
            m_CarController.giveInputs(0, 0, 0);
        }
        else
        {

            if (isAdvanceAI)
            {
    
                /*              sensors               */
                avoidSentivity = 0;
                // Cleared every physics step, so a hit only counts while the ray keeps hitting.
                forwardSentivity = 0;
                downSenstivity = 0;
                RaycastHit hit;
                Vector3 sensorStartPos = midSensorTransform.transform.position;

                // The forward ray reaches 5 units farther than the other sensors.
                if (Physics.Raycast(sensorStartPos, transform.TransformDirection(Vector3.forward), out hit, sensorLength + 5))
                {
                    forwardSentivity = 1;
                    Debug.DrawLine(midSensorTransform.transform.position, hit.point, Color.blue);
                }

                // Tilted downward by sensorAngle around the drone's right axis.
                if (Physics.Raycast(midSensorTransform.transform.position, Quaternion.AngleAxis(sensorAngle, transform.right) * transform.forward, out hit, sensorLength))
                {
                    Debug.DrawLine(midSensorTransform.transform.position, hit.point, Color.red);
                    downSenstivity = 1;
                }

                // Angled sensorAngle degrees to the left around the up axis; a hit steers right.
                if (Physics.Raycast(midLeftSensorTransform.transform.position, Quaternion.AngleAxis(-sensorAngle, transform.up) * transform.forward, out hit, sensorLength))
                {
                    Debug.DrawLine(midLeftSensorTransform.transform.position, hit.point, Color.red);
                    avoidSentivity = 1;
                }

                if (Physics.Raycast(midRightSensorTransform.transform.position, Quaternion.AngleAxis(sensorAngle, transform.up) * transform.forward, out hit, sensorLength))
                {
                    Debug.DrawLine(midRightSensorTransform.transform.position, hit.point, Color.red);
                    // The right sensor is checked last, so when both side rays hit it wins and the
                    // drone steers -1.
                    avoidSentivity = -1;
                }


             }

            // calculate values that can be referenced later:
            Vector3 carForward = transform.forward;
            // if we're going forwards then add velocity to carForward to anticipate where we will be heading   
            // when calculating turning amount:
            if (m_Rigidbody.velocity.magnitude > m_CarController.maxForwardSpeed * 0.1f)
            {
                carForward = m_Rigidbody.velocity;
            }

            float desiredSpeed = m_CarController.maxForwardSpeed;






            // now it's time to decide if we should be slowing down...
            switch (m_BrakeCondition)
            {
                case BrakeCondition.TargetDirectionDifference:
                    {
                        // the car will brake according to the upcoming change in direction of the target. Useful for cars making sharp turns.

                        // check out the angle of our target compared to the current direction of the car
                        float approachingCornerAngle = Vector3.Angle(m_Target.forward, carForward);

                        // also consider the current amount we're turning, multiplied up and then compared in the same way as an upcoming corner angle
                        float spinningAngle = m_Rigidbody.angularVelocity.magnitude*m_CautiousAngularVelocityFactor;

                        // if it's different to our current angle, we need to be cautious (i.e. slow down) a certain amount
                        float cautiousnessRequired = Mathf.InverseLerp(0, m_CautiousMaxAngle,
                                                                     Mathf.Max(spinningAngle,
                                                                               approachingCornerAngle));
                        // Maps the larger of the corner and spin angles onto 0..1 against
                        // m_CautiousMaxAngle. A 25 degree corner with the default 50 gives a
                        // desired speed halfway between max speed and 5% of it.
                        desiredSpeed = Mathf.Lerp(m_CarController.maxForwardSpeed, m_CarController.maxForwardSpeed * m_CautiousSpeedFactor,
                                                 cautiousnessRequired);
                        break;
                    }

                case BrakeCondition.TargetDistance:
                    {
                        // the car will brake as it gets close to its target (i.e. as it reaches it)
                        var targetOffset = m_Target.position - transform.position;
                        // Goes from 0 at m_CautiousMaxDistance or farther to 1 at the target. At
                        // 25 units of 100 this is 0.75, so with max speed 20 and factor 0.05 the
                        // desired speed is Lerp(20, 1, 0.75) = 5.75.
                        var distanceCautiousFactor = Mathf.InverseLerp(m_CautiousMaxDistance, 0, targetOffset.magnitude);

                        // also consider the current amount we're turning, multiplied up and then compared in the same way as an upcoming corner angle
                        float spinningAngle = m_Rigidbody.angularVelocity.magnitude*m_CautiousAngularVelocityFactor;

                        // if it's different to our current angle, we need to be cautious (i.e. slow down) a certain amount
                        float cautiousnessRequired = Mathf.Max(
                            Mathf.InverseLerp(0, m_CautiousMaxAngle,spinningAngle),distanceCautiousFactor);
                        desiredSpeed =  Mathf.Lerp(m_CarController.maxForwardSpeed, m_CarController.maxForwardSpeed * m_CautiousSpeedFactor,
                                                 cautiousnessRequired);
                        break;
                    }

                case BrakeCondition.NeverBrake:
                    break;
            }

  
  
            
            // let's also alter our steer and acceleration values according to some 'limiters' to add realistic variation

            // limiter 1 - a preference to head towards the target, but varying over time based on a noise function, will result in the agent wandering
            Vector3 targetPos = m_Target.position;
            // During the avoidance window a fixed slowdown and side offset replace the lateral
            // wander.
            if (Time.time < m_AvoidOtherCarTime)
            {
                // overriding when avoiding another car, then we use a temporary target instead of the actual target
                desiredSpeed *= m_AvoidOtherCarSlowdown;
                targetPos += m_Target.right*m_AvoidPathOffset;
            }
            else
            {
                // no limiters active, so use a lateral perlin noise to vary steering ( i.e. wander off line a bit )
                targetPos += m_Target.right*(Mathf.PerlinNoise(Time.time*m_LateralWanderSpeed, m_RandomPerlin)*2 - 1)*
                             m_LateralWanderDistance;
            }


            // limiter 2 - acceleration wanders like a noise (to simulate a driver who sometimes decides to accelerate more) 
            float accelBrakeSensitivity = (desiredSpeed < m_CarController.currentSpeed)
                                              ? m_BrakeSensitivity
                                              : m_AccelSensitivity;


            // finally, apply the values we've calculated above to the car controller!

            float accelInput = Mathf.Clamp((desiredSpeed - m_CarController.currentSpeed)*accelBrakeSensitivity, -1, 1);
            float downInput = m_Target.transform.position.y - transform.position.y;
            // Height errors within half a unit either way, including exactly ±0.5, give no
            // vertical input; larger ones snap to full ±1. A target 3 units above gives 1; one 0.3
            // above gives 0.
            if ((downInput >= -0.5f && downInput < 0) || (downInput <= 0.5f && downInput > 0))
            {
                downInput = 0;
            }
            if (downInput > 0.5)
            {
                downInput = 1;
            }
            else if (downInput < -0.5f)
            {
                downInput = -1;
            }


            // Scales throttle by a factor between 1 - m_AccelWanderAmount and 1. With 0.1 the
            // drone uses 90% to 100% of the computed input, varying slowly over time.
            accelInput *= (1 - m_AccelWanderAmount) +
                          (Mathf.PerlinNoise(Time.time*m_AccelWanderSpeed, m_RandomPerlin)
                           *m_AccelWanderAmount);
            

            // calculate the local-relative position of the target, to steer towards
            Vector3 localTarget = transform.InverseTransformPoint(targetPos);

            // work out the local angle towards the target
            float targetAngle = Mathf.Atan2(localTarget.x, localTarget.z)*Mathf.Rad2Deg;

            // get the amount of steering needed to aim the car towards the target
            float steer = 0;
            // Sensor steering takes over from target steering only while the forward ray is clear.
            // If a side ray and the forward ray both hit, steer stays 0 and the climb below is
            // left to clear the obstacle.
            if (avoidSentivity == 0)
            {
                // The sign of current speed flips steering when moving backwards. At 10 degrees
                // off target with sensitivity 0.05 this gives 0.5 steer.
                steer = Mathf.Clamp(targetAngle*m_SteerSensitivity, -1, 1)*Mathf.Sign(m_CarController.currentSpeed);
            }
            else if (forwardSentivity == 0)
            {
                steer = avoidSentivity;
            }

            // An obstacle ahead cuts throttle and forces a climb, overriding the height matching
            // above.
            if (forwardSentivity > 0)
            {
                accelInput = 0;
                downInput = 1;
            }

            // Throttle is cut only when the target lies more than 130 degrees to the left.
            if (targetAngle < -130)
            {
                accelInput = 0;
            }

            // The downward ray blocks descending by forcing a climb instead.
            if (downSenstivity > 0 && downInput < 0)
            {
                downInput = 1;
            }

            if (isAccel)
            {
                // Forward flight passes the negated throttle; the reverse branch below passes it
                // unnegated.
                m_CarController.giveInputs(-accelInput, steer, downInput);
            }
            else if (reverse)
            {
                m_CarController.giveInputs(accelInput, steer, downInput);
                // Reverse lasts reverseThreshold seconds. After that every countdown and flag
                // returns to its Awake state and waypoint switching resumes.
                reverseThresholdLocal = reverseThresholdLocal - Time.deltaTime;

                if (reverseThresholdLocal < 0)
                {
                    reverseTime = reverseAfterSec;
                    reverseThresholdLocal = reverseThreshold;
                    m_StopWhenTargetReached = true;
                    reverse = false;
                    isAccel = true;
                    targetReached = false;
                    collisionTime = CollisionThreshold;
                }
            }

            // if appropriate, head for the next waypoint when we're close enough to the target.
            if (m_StopWhenTargetReached && localTarget.magnitude < m_ReachTargetThreshold)
            {

                // The current target must carry a VehicleWaypoint with nextPoint set, or this
                // throws. The distance is to the wandered or offset aim point, measured in this
                // drone's local space.
                m_Target = m_Target.GetComponent<VehicleWaypoint>().nextPoint.transform;
            }


            if (targetReached && !reverse)
            {
                // Counts reverseAfterSec down before switching to reverse; waypoint switching is
                // paused while reversing.
                reverseTime = reverseTime - Time.deltaTime;

                if (reverseTime <= 0)
                {

                    m_StopWhenTargetReached = false;
                    isAccel = false;
                    reverse = true;
                }
            }
        }
    }

    /// <summary>
    /// Assigning a target also starts driving.
    /// </summary>
    public void SetTarget(Transform target)
    {
        m_Target = target;
        m_Driving = true;
    }
    public Transform getTarget()
    {
        return m_Target;
    }

    public void SetBrakeValue()
    {
    }

    public enum BrakeCondition
    {
        NeverBrake,                 // the car simply accelerates at full throttle all the time.
        TargetDirectionDifference,  // the car will brake according to the upcoming change in direction of the target. Useful for route-based AI, slowing for corners.
        TargetDistance,             // the car will brake as it approaches its target, regardless of the target's direction. Useful if you want the car to
        // head for a stationary target and come to rest when it arrives there.
    }
}
