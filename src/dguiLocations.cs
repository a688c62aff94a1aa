using UnityEngine;

/// <summary>
/// The screen locations that GuitextPositioning places its text at.
/// </summary>
public enum dguiLocations
{
    Top_Left,
    Top,
    Top_Right,
    Left,
    Middle,
    Right,
    Bottom_Left,
    Bottom,
    Bottom_Right
}

/// <summary>
/// A GUI texture or text that keeps its distance from the positioned text.
/// </summary>
[System.Serializable]
public class dguiLocationChildObjects
{
    public GUITexture theGUITexture;
    public GUIText theGUIText;
    public int offsetX;
    public int offsetY;
}
