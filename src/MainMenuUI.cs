using UnityEngine;

/// <summary>
/// Main menu UI. GoProButton opens its store.
/// </summary>
[System.Serializable]
public class MainMenuUI : MonoBehaviour
{
    public bool showStore;
}
