/*
 * Destroys its GameObject when any listed PlayerPrefs key is present, tested at Start and on every
 * FixedUpdate so a key written mid-scene also removes it.
 */
using UnityEngine;

/// <summary>
/// Destroys the object if ProKeyExists.
/// </summary>
[System.Serializable]
public class DestroyIfProKeyExists : MonoBehaviour
{
    public string[] keys;

    public DestroyIfProKeyExists()
    {
        // Constructor defaults; values serialized in the Inspector replace them.
        keys = new string[] { "FULV.F18A", "fulv.f18a", "FULVL.PRO" };
    }

    //Sub-Functions

    public virtual void Start()
    {
       foreach (string key in keys)
         if (PlayerPrefs.HasKey(key))
         {
             Destroy(this.gameObject);
             break;
         }
    }

    public virtual void FixedUpdate()
    {
        foreach (string key in keys)
            if (PlayerPrefs.HasKey(key))
            {
                Destroy(this.gameObject);
                break;
            }
    }
}
