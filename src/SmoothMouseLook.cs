/*
 * Drifts the camera sideways in local space and keeps it aimed at Look_At. While time runs, Update
 * calls retouching, which follows one finger inside recTpos, sets scroleFactor to ±0.1 from the
 * drag direction and eases moveX toward the drag. Each frame moveX then advances by scroleFactor,
 * but the applied offset MoveX_new only takes values for which originalPosition.x + moveX lies
 * strictly between 282 and 308. Without a touch, scroleFactor flips at those edges, so the camera
 * swings back and forth.
 */
using UnityEngine;
using UnityEngine.UI;

public class SmoothMouseLook : MonoBehaviour
{

    public float sensitivity = 4.0f;
    public float sensitivityAmt = 4.0f;

    public float minimumX = -360;
    public float maximumX = 360;

    public float minimumY = -85;
    public float maximumY = 85;

    public float smoothSpeed = 0.35f;

    [HideInInspector]
   public  float rotationX = 0;
    [HideInInspector]
   public  float rotationY = 0;
    [HideInInspector]
    public float inputY = 0;

    Quaternion originalRotation;
    Vector3 originalPosition;

    Transform myTransform;

    float MoveY_new =0;
    float MoveX_new=0;
  

    bool left, right;

    private Vector2 lastTouch;
    private bool isTouch;
    Vector2 touchBoundray;
    Vector3 myPos;

    [HideInInspector]
    public float recoilX =0f;
    [HideInInspector]
    public float recoilY =0f;

    public bool hideCursor =false;

    public static SmoothMouseLook instance;

    float moveX = 0;
    float moveY = 0;
    float scroleFactor=0.1f;

    /// <summary>
    /// Built from the screen size when the component is created: the full width, from 22% of the
    /// height up, with a height of 0.55 x width.
    /// </summary>
    Rect recTpos = new Rect(0, Screen.height * 0.22f, Screen.width * 1, Screen.width * 0.55f);
    /// <summary>
    /// -1 means no finger is being tracked; otherwise it holds the tracked touch's fingerId.
    /// </summary>
    float touchFingerId=-1;

    void OnEnable()
    {

        instance = this;

    }

    void Start()
    {
        
        
        // Make the rigid body not change rotation
        if (GetComponent<Rigidbody>())
            GetComponent<Rigidbody>().freezeRotation = true;


        myTransform = transform;
        originalRotation = myTransform.localRotation;
        originalPosition = myTransform.localPosition;
        sensitivityAmt = sensitivity;




    }

    void Update()
    {

        if (Time.timeScale > 0 && Time.smoothDeltaTime > 0)
        {
            retouching();


            if (isTouch)
            {

                // With a touch and scroleFactor 0.1, moveX grows by 3 x deltaTime (0.06 at 0.02 s)
                // and is clamped to -10.2..15.
                moveX += (scroleFactor * 3) * Time.deltaTime * 10;
                moveX = Mathf.Clamp(moveX, -10.2f, 15f);
                // With originalPosition.x at 290, moveX must stay within -8..18. Outside that
                // range MoveX_new keeps its last accepted value and zeroing scroleFactor halts the
                // motion until a drag sets it again.
                if ((originalPosition.x + moveX) > 282 && (originalPosition.x + moveX) < 308)
                {

                    MoveX_new = moveX;

                }
                else
                {
                    scroleFactor = 0;

                }



            }
            else
            {

                // Without a touch the step is 2.25 x deltaTime x (scroleFactor / 0.1).
                moveX += (scroleFactor * 1.5f) * Time.deltaTime * 15;



                if ((originalPosition.x + moveX) >282 && (originalPosition.x + moveX) <308)
                {

                    MoveX_new = moveX;
                  
                }
                else if (scroleFactor > 0 && moveX > 0)
                {
                    // Past an edge while still moving outward, the direction reverses: moveX above
                    // the range with a factor of 0.1 becomes -0.1 and drifts back.
                    scroleFactor = -scroleFactor;

                }
                else if (scroleFactor < 0 && moveX < 0)
                {
                    scroleFactor = -scroleFactor;
                }
                else if (scroleFactor == 0)
                {
                    // A factor left at 0 by a touch hitting an edge is restarted at +0.1.
                    scroleFactor = scroleFactor + 0.1f;
                }
            }



            // The offset is negated, so a positive moveX moves the camera toward local -x.
            myTransform.localPosition = originalPosition + new Vector3(-MoveX_new, -MoveY_new, 0f);

            transform.LookAt(Look_At);
        }

    }


    public Transform Look_At;

    /// <summary>
    /// The % keeps the sign of the input, so the result lies between -360 and 360 before the clamp:
    /// 370 gives 10, and -400 gives -40.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max)
    {
        angle = angle % 360;
        if ((angle >= -360F) && (angle <= 360F))
        {
            if (angle < -360F)
            {
                angle += 360F;
            }
            if (angle > 360F)
            {
                angle -= 360F;
            }
        }
        return Mathf.Clamp(angle, min, max);
    }


    /// <summary>
    /// A Began touch inside the area sets isTouch, but only the first finger's id and position are
    /// stored. Only that finger's moves steer, and it is released when it ends or is cancelled
    /// anywhere, even outside the area.
    /// </summary>
    void retouching()
    {

        foreach (Touch myTouch in Input.touches)
        {
            if (recTpos.Contains(myTouch.position))
            {
                if (myTouch.phase == TouchPhase.Began)
                {

                    isTouch = true;


                    if (touchFingerId == -1)
                    {
                        
                        lastTouch = myTouch.position;
                        touchFingerId = myTouch.fingerId;

                    }
                }
                else if (touchFingerId == myTouch.fingerId && myTouch.phase == TouchPhase.Moved)
                {
                    Vector2 currentTouch = myTouch.position;

                    Vector2 distenceTouch = currentTouch - lastTouch;
                    

                    // Mathf.Sign returns 1 for zero, so a move with no x change still gives +0.1.
                    // A drag of 30 px right gives +0.1 and eases moveX toward 30.
                    scroleFactor = Mathf.Sign(currentTouch.x-lastTouch.x) / 10f;

                    lastTouch = currentTouch;
                    moveX = Mathf.Lerp(moveX, distenceTouch.x, Time.deltaTime * 1.5f);
                }
            }


            if (touchFingerId == myTouch.fingerId)
            {
                if (myTouch.phase == TouchPhase.Ended || myTouch.phase == TouchPhase.Canceled)
                {
                    lastTouch = Vector2.zero;
                    touchFingerId = -1;
                    isTouch = false;
                }

            }


        }
    }


}
