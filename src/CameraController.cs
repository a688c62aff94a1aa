using UnityEngine;

/// <summary>
/// Camera controller. Holds the camera mode that the cockpit reads.
/// </summary>
[System.Serializable]
public class CameraController : MonoBehaviour
{
    //should you wanna access this from another script on the instance of the camera controller
    [System.NonSerialized]
    public static CameraController cc;

    public CameraMode cameraMode;

    public virtual void Awake()
    {
        cc = this;
    }
}

//Chase is the outside view; Cockpit shows the cockpit
public enum CameraMode
{
    Chase,
    Cockpit
}
