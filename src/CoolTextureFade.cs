using UnityEngine;

/// <summary>
/// Cool texture fade. (For dev logo)
/// </summary>
[System.Serializable]
[RequireComponent(typeof(Renderer))]
public class CoolTextureFade : MonoBehaviour
{
    Material mat;

    //Sub Functions

    //Use this for initialization

    public virtual void Start()
    {
        // This edits the shared material, so every renderer using it fades too.
        mat = renderer.sharedMaterial;
        Color c = mat.color;
        c.a = 0;
        mat.color = c;
    }

    //Update is called once per frame

    public virtual void Update()
    {

        if (mat.color.a < 1f)
        {
            Color c = mat.color;
            // Alpha rises by 0.5 per second, so the fade takes about two seconds.
            c.a = mat.color.a + Time.deltaTime / 2;
            mat.color = c;
        }

    }
}
