using UnityEngine;

/// <summary>
/// Cockpit.
/// 
/// This script manages the cockpit view, the meters & dials, and collects its data
/// from an airplane's transform. Be sure to instantly destroy all cockpits with
/// this.gameObject.SetActiveRecursively(false); on Start() if disabled.
/// </summary>

[System.Serializable]
public class Cockpit : MonoBehaviour
{

    /* = = = = = = = = */
    //Variables

    //Public Variables

    //should you wanna access this from another script on the instance of cockpit
    [System.NonSerialized]
    public static Cockpit comp;

    //Whether this cockpit is the one in use or not
    public bool isActive;

    //When you have more than one type of cockpit (like multiple airplanes), use this
    public bool dontUseCockpitForThisPlane;

    //Any transform with a rigidbody / character controller works
    public Transform plane;

    //Sub-classes

    public CockpitPanel panel;
    public CockpitTransition transition;
    public CockPitSpeed speed;
    public CockPitAltitude altitude;
    public CockPitCompass compass;
    public CockPitHorizon horizon;

    /* = = = = = = = = */
    //Functions

    //Awake is called when the script instance is being loaded + iPhone 5 transition fix

    public virtual void Awake()
    {

        // Static handle; with several cockpits in a scene, the last one to wake wins.
        comp = this;

        // Runs before Start, so on a 1136x640 screen this position becomes the resting pose
        // captured as startPosition.
        if (Screen.width == 1136 && Screen.height == 640)
        {
            Debug.Log("Fixing Cockpit view for iPhone5 resolution (1136x640)");
            transform.localPosition = transition.iPhone5StartPosition;
        }

    }

    //Start is called on the frame when a script is enabled just before any of the Update methods is called the first time.

    public virtual void Start()
    {






        // A scene object named "AIRPLANE" replaces any plane set in the inspector.
        if (GameObject.Find("AIRPLANE") != null)
            plane = GameObject.Find("AIRPLANE").transform;

        // startPosition is the visible pose; endPosition below is the same pose pushed back by
        // zoomAmount on z and 1.5 times that on y. For example, zoomAmount 2 gives z -2 and y -3.
        transition.startPosition = transform.localPosition;

        SetLocalPositionZ(transform, transform.localPosition.z - transition.zoomAmount);

        SetLocalPositionY(transform, transform.localPosition.y - transition.zoomAmount * 1.5f);

        transition.endPosition = transform.localPosition;

        // Every cockpit starts out hidden; LateUpdate decides each frame from the camera mode.
        isActive = false;

        // originalYpos is only recorded when a pitch transform is assigned.
        if (horizon.pitchTrans != null)
            horizon.originalYpos = horizon.pitchTrans.localPosition.y;

        // The panel texture and the speed scale switch together. With no material, neither branch
        // runs and maxSpeed and maxClamp keep their inspector values.
        if (panel.use550mph == true && panel.material != null)
        {
            panel.material.mainTexture = Resources.Load(panel.path550mph) as Texture2D;
            speed.maxSpeed = 600;
            speed.maxClamp = 550;
        }
        else if (panel.use550mph == false && panel.material != null)
        {
            panel.material.mainTexture = Resources.Load(panel.path200mph) as Texture2D;
            speed.maxSpeed = 240;
            speed.maxClamp = 220;
        }

        // Setup above still runs before the cockpit is switched off.
        if (dontUseCockpitForThisPlane)
            this.gameObject.SetActiveRecursively(false);

    }

    //Update is called every frame, if the MonoBehaviour is enabled.

    public virtual void LateUpdate() //LateUpdate
    {

        // The cockpit counts as active only while a camera controller exists and is in cockpit
        // mode.
        if (CameraController.cc != null && CameraController.cc.cameraMode == CameraMode.Cockpit)
            isActive = true;
        else
            isActive = false;

        // Without a plane, the cockpit neither moves nor updates its dials.
        if (isActive == false && plane != null)
        {
            // Moves a deltaTime * speed fraction of the remaining gap each frame, so the cockpit
            // eases in and only gets close to the target.
            transform.localPosition = Vector3.Lerp(transform.localPosition, transition.endPosition, Time.deltaTime * transition.speed);
        }

        else if (isActive == true && plane != null)
        {


            transform.localPosition = Vector3.Lerp(transform.localPosition, transition.startPosition, Time.deltaTime * transition.speed);

            // = = = Speed = = =

            //Needle Rotation
            speed.destinationAngle = Mathf.Clamp(speed.current, 0, speed.maxClamp) * 1 / speed.maxSpeed * speed.maxRotation;
            // The needle scales speed onto maxRotation. With maxSpeed 240, maxClamp 220 and
            // maxRotation 360, 120 gives 180° and anything above 220 stops at 330°.
            // X and Y are zeroed so the needle only turns about its own Z axis.
            SetLocalEulerZ(speed.pointer, speed.destinationAngle);
            SetLocalEulerY(speed.pointer, 0);
            SetLocalEulerX(speed.pointer, 0);

            // = = = = = = = = =


            // = = = Altitude = = =

            //Needle Rotation
            altitude.hundredsHelper = altitude.current; //i forget why i did this xD
            // The hundreds needle wraps every 1000. For example, 2500 becomes 500, which is half
            // of maxRotation. Values below 1000, including negatives, are used as they are.
            if (altitude.hundredsHelper >= 1000)
                altitude.hundredsHelper = altitude.hundredsHelper % 1000;
            altitude.destinationAngleHundreds = altitude.hundredsHelper * 1f / 1000 * altitude.maxRotation; //360 = full rot
            SetLocalEulerZ(altitude.pointer, altitude.destinationAngleHundreds);
            SetLocalEulerY(altitude.pointer, 0);
            SetLocalEulerX(altitude.pointer, 0);

            //Needle Rotation
            altitude.destinationAngle = Mathf.Clamp(altitude.current, 0, altitude.maxSpeed) * 1 / altitude.maxSpeed * altitude.maxRotation; //360 = full rot
            SetLocalEulerZ(altitude.smallPointer, altitude.destinationAngle);
            SetLocalEulerY(altitude.smallPointer, 0);
            SetLocalEulerX(altitude.smallPointer, 0);

            // = = = = = = = = = = 


            // = = = Compass = = =

            //Needle Rotation
            SetLocalEulerZ(compass.pointer, compass.current);
            SetLocalEulerY(compass.pointer, 0);
            SetLocalEulerX(compass.pointer, 0);

            // = = = = = = = = = = 


            // = = = Horizon = = =

            //Needle Rotation
            SetLocalEulerZ(horizon.wingTrans, horizon.wingRot);
            SetLocalEulerY(horizon.wingTrans, 0);
            SetLocalEulerX(horizon.wingTrans, 0);

            //Needle Rotation
            horizon.pitch = Mathf.Clamp(horizon.pitch * horizon.pitchMultiplier, horizon.maxPitch * -1, horizon.maxPitch);
            // The shown pitch moves at most lerpSpeed per second toward the clamped target of
            // ±maxPitch.
            horizon.lerpPitch = Mathf.MoveTowards(horizon.lerpPitch, horizon.pitch, Time.deltaTime * horizon.lerpSpeed);
            // Snapping to the parent each frame makes the y offset below absolute instead of
            // adding up over frames. While active, pitchTrans and its parent must be set.
            horizon.pitchTrans.rotation = horizon.pitchTrans.parent.rotation;
            horizon.pitchTrans.position = horizon.pitchTrans.parent.position;
            float upd = horizon.pitchTrans.localPosition.y + (horizon.lerpPitch / 20 * horizon.moveMaxY + horizon.pitchOffset);
            SetLocalPositionY(horizon.pitchTrans, upd);

            // = = = = = = =
        }

    }

    //Sub-Functions

    static void SetLocalPositionY(Transform target, float value)
    {
        // localPosition returns a copy, so the edited vector must be assigned back. The same holds
        // for the euler helpers.
        Vector3 pos = target.localPosition;
        pos.y = value;
        target.localPosition = pos;
    }

    static void SetLocalPositionZ(Transform target, float value)
    {
        Vector3 pos = target.localPosition;
        pos.z = value;
        target.localPosition = pos;
    }

    static void SetLocalEulerX(Transform target, float value)
    {
        Vector3 angles = target.localEulerAngles;
        angles.x = value;
        target.localEulerAngles = angles;
    }

    static void SetLocalEulerY(Transform target, float value)
    {
        Vector3 angles = target.localEulerAngles;
        angles.y = value;
        target.localEulerAngles = angles;
    }

    static void SetLocalEulerZ(Transform target, float value)
    {
        Vector3 angles = target.localEulerAngles;
        angles.z = value;
        target.localEulerAngles = angles;
    }
}
