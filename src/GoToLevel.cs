/*
 * Loads the scene named by levelToLoad as soon as the object starts, defaulting to
 * BlackToMainMenu.
 */
using UnityEngine;

/// <summary>
/// Go to level.
/// </summary>
[System.Serializable]
public class GoToLevel : MonoBehaviour
{
    public string levelToLoad;

    public GoToLevel()
    {
        levelToLoad = "BlackToMainMenu";
    }

    //Sub-Functions

    public virtual void Start()
    {
      Application.LoadLevel(levelToLoad);
    }
}
