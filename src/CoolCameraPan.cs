using UnityEngine;

/// <summary>
/// Cool camera pan. 
/// 
/// For the offset pan-effect on the endscreen.
/// </summary>

[System.Serializable]
public class CoolCameraPan : MonoBehaviour
{

    public float distance;
    public float speed;
    float cache;

    //Sub Functions

    public CoolCameraPan()
    {
        distance = 50;
        speed = 2;
    }

    //Use this for initialization

    public virtual void Start()
    {
        // Keeps the resting z, then pushes the object distance units along z; Update eases it
        // back.
        cache = transform.position.z;
        Vector3 pos = transform.position;
        pos.z = transform.position.z + distance;
        transform.position = pos;
    }

    //Update is called once per frame

    public virtual void Update()
    {
        Vector3 pos = transform.position;
        // The object closes a speed * deltaTime share of the gap each frame. At speed 2 and 60
        // fps, a 50-unit gap shrinks by about 1.7 units in the first frame. The float ease can
        // stall just short of cache, so the pan removes itself once within 0.01 of it.
        pos.z = Mathf.Lerp(transform.position.z, cache, speed * Time.deltaTime);
        transform.position = pos;
        if (Mathf.Abs(transform.position.z - cache) < 0.01f)
            Destroy(this);

    }
}
