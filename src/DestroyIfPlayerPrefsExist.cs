/*
 * Removes its GameObject once any of the listed PlayerPrefs keys exists, checked at Start and
 * again on every physics step so a key saved later still counts.
 */
using UnityEngine;

/// <summary>
/// Destroys the object if player prefs exist.
/// </summary>
[System.Serializable]
public class DestroyIfPlayerPrefsExist : MonoBehaviour
{

    public string[] keys;

    public DestroyIfPlayerPrefsExist()
    {
        keys = new string[] { "FULV.F18A", "fulv.f18a", "FULVL.PRO" };
    }

    //Sub-Functions

	public virtual void Start()
	{
        foreach (string key in keys)
          if (PlayerPrefs.HasKey(key))
          {
              Destroy(this.gameObject);
              // One match is enough; further keys need no check.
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
