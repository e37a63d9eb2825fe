/*
 * Turns touch drags into smoothed yaw and pitch for PlayerCamera. It adds optional sway noise, a
 * breath-hold factor that scales the sway, and a stun offset on pitch. Update reads the drag from
 * touchAim, adds it to target angles and eases the current angles toward them before building the
 * camera's local rotation. It also publishes per-frame rotation and position changes in
 * rotationDif and positionDif.
 */
using UnityEngine;

public class TouchScreenController : MonoBehaviour
{
    public TouchScreenVal touchAim;

    float rotationX = 0;
    float rotationY = 0;
    public float minimumX = -360;
    public float maximumX = 360;
    public float minimumY = -60;
    public float maximumY = 60;
    public float delayMouse = 3;
    public float noiseX = 0.1f;
    public float noiseY = 0.1f;
    float breathHolderValtarget = 1;
    float breathHolderVal = 1;
    float rotationXtarget = 0;
    float rotationYtarget = 0;
    float noisedeltaX;
    float noisedeltaY;

    Vector2 mouseDirection;

    public float sensitivityXMult = 1;
    public float sensitivityYMult = 1;
    public float sensitivityX = 15F;
    public float sensitivityY = 15F;

    public GameObject PlayerCamera;
    [HideInInspector]
    public Vector3 direction;
    [HideInInspector]
    public Vector3 rotationDif;
    [HideInInspector]
    public Vector3 positionDif;
    Vector3 lastRotation;
    Vector3 lastPosition;

    //Holding breath
    Vector3 localCameraPositionTemp;
    Quaternion localCameraRotationTemp;
    Vector3 localCameraRotationOffset;
    public float TouchSensMult = 0.05f;
    float stunY;
    public bool Noise;

    Quaternion originalRotation;
    void Start()
    {
        // This base rotation is read from this object's transform but applied to PlayerCamera in
        // Update.
        originalRotation = transform.localRotation;


    }

    void FixedUpdate()
    {
    }

    void Update()
    {
        Vector2 drag = touchAim.OnDragDirection(true);
        // The drag's y is negated before scaling. For example, a drag of (20, 10) with
        // TouchSensMult 0.05 becomes an aim of (1, -0.5).
        Aim(new Vector2(drag.x, -drag.y) * TouchSensMult);
        // The stun offset loses a twentieth of itself each frame, so 10 becomes 9.5 and then about
        // 9.03.
        stunY += ((0 - stunY) / 20);
        if (Noise)
        {
            // Integer Random.Range gives -10 to 9, so the sway sample is at most 2 × noiseX. The
            // delta closes a hundredth of the gap each frame, scaled by timeScale.
            noisedeltaX += (Mathf.Cos(Time.time) * Random.Range(-10, 10) / 5 * noiseX - noisedeltaX) / 100 * Time.timeScale;
            noisedeltaY += (Mathf.Sin(Time.time) * Random.Range(-10, 10) / 5 * noiseY - noisedeltaY) / 100 * Time.timeScale;
        }
        else
        {
            noisedeltaX = 0;
            noisedeltaY = 0;
        }
        // The target values hold the angle aimed at. The current angle closes 1/delayMouse of the
        // gap per frame, e.g. a third with delayMouse 3.
        rotationXtarget += (mouseDirection.x * sensitivityX * sensitivityXMult) + (noisedeltaX * breathHolderVal);
        rotationYtarget += (mouseDirection.y * sensitivityY * sensitivityYMult) + (noisedeltaY * breathHolderVal);
        // Scaling by timeScale slows the easing in slow motion. At 0.1 with delayMouse 3, a
        // thirtieth of the gap closes per frame.
        rotationX += (rotationXtarget - rotationX) / delayMouse * Time.timeScale;
        rotationY += (rotationYtarget - rotationY) / delayMouse * Time.timeScale;

        // When yaw reaches ±360, both the current and target values reset to 0 so they stay in
        // step.
        if (rotationX >= 360)
        {
            rotationX = 0;
            rotationXtarget = 0;
        }
        if (rotationX <= -360)
        {
            rotationX = 0;
            rotationXtarget = 0;
        }

        rotationX = ClampAngle(rotationX, minimumX, maximumX);
        rotationY = ClampAngle(rotationY, minimumY, maximumY);

        // Clamping the pitch target stops drags past the limit from building up an excess the
        // camera would have to unwind.
        rotationYtarget = ClampAngle(rotationYtarget, minimumY, maximumY);

        Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
        Quaternion yQuaternion = Quaternion.AngleAxis(rotationY + stunY, Vector3.left);

        PlayerCamera.transform.localRotation = originalRotation * xQuaternion * yQuaternion;

        // breathHolderVal closes a tenth of the gap to the Holdbreath value each frame, and it
        // scales the noise added above.
        breathHolderVal += ((breathHolderValtarget - breathHolderVal) / 10);
        rotationDif = PlayerCamera.transform.rotation.eulerAngles - lastRotation;
        positionDif = PlayerCamera.transform.localPosition - lastPosition;
        lastRotation = PlayerCamera.transform.rotation.eulerAngles;
        lastPosition = PlayerCamera.transform.localPosition;

    }

    public void Holdbreath(float val)
    {
        //		Holding breath effect
        breathHolderValtarget = val;
    }

    public void Stun(float val)
    {

        stunY = val;

    }

    /// <summary>
    /// One 360 wrap comes before the clamp: 370 becomes 10 and -400 becomes -40, then Mathf.Clamp
    /// bounds the result to min and max.
    /// </summary>
    static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360)
        {
            angle += 360;
        }
        if (angle > 360)
        {
            angle -= 360;
        }


        return Mathf.Clamp(angle, min, max);
    }

    void OnGUI()
    {
        touchAim.Draw();
    }

    public void Aim(Vector2 direction)
    {
        mouseDirection = direction;
    }
}
