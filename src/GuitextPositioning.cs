/*
 * Moves this GUIText to one of nine screen anchors with pixel margins, and drags linked child
 * GUITextures and GUITexts along so their offsets from it are kept. The work happens once, from
 * the first Update, after Start has cached the GUIText. Setup records each child's offset, zeroes
 * this object's pixelOffset, lets Placement compute the anchored offset, then reapplies the child
 * offsets on top.
 */
using UnityEngine;


/// <summary>
/// Guitext positioning.
/// </summary>
[System.Serializable]
[RequireComponent(typeof(GUIText))]
public class GuitextPositioning : MonoBehaviour
{
    bool isActive; //ignore this

    private GUIText gui;

    /// <summary>
    /// Assumed pixel size of the text block; Placement subtracts it so the right or top edge stays
    /// on screen.
    /// </summary>
    public int guiSizeX;
    public int guiSizeY;

    /// <summary>
    /// Guards the one-time Setup call in Update.
    /// </summary>
    bool launched;

    /* = = = = = = = = */
    //Public Variables

    //The location at which you want the grid to be placed
    public dguiLocations location;

    //How much space needs to be left between the grid and the edge of the screen
    public int spaceX;
    public int spaceY;

    //Whether or not the child objects have a slightly different position
    public dguiLocationChildObjects[] childObjects;

    /* = = = = = = = = */
    //Functions

    public GuitextPositioning()
    {
        guiSizeX = 150;
        guiSizeY = 70;
    }

    //Start is called on the frame when a script is enabled just before any of the Update methods is called the first time.

    public virtual void Start()
    {
        gui = (GUIText)GetComponent(typeof(GUIText));
    }

    //Update is called every frame, if the MonoBehaviour is enabled.

    public virtual void Update()
    {
        // Setup needs gui, which Start sets before any Update.
        if (!launched)
        {
            launched = true;
            Setup();
        }
    }

    //Sub-Functions

    public virtual void Setup()
    {

        var gettingZVal = transform.localPosition.z;

        // Zeroing position puts the GUIText's anchor at the screen's bottom-left, so pixelOffset
        // becomes a plain pixel position; the original local z is restored below to keep its
        // layering.
        transform.position = Vector3.zero;
        transform.localScale = Vector3.zero;

        Vector3 localPos = transform.localPosition;
        localPos.z = gettingZVal;
        transform.localPosition = localPos;

        if (childObjects.Length > 0)
        {
            foreach (dguiLocationChildObjects eachObj in childObjects)
            {
                if (eachObj.theGUITexture != null)
                {
                    // Stored offset is child minus parent: parent at (10,20) and a texture inset
                    // at (30,50) give (20,30).
                    eachObj.offsetX = (int)((gui.pixelOffset.x - eachObj.theGUITexture.pixelInset.x) * -1);
                    eachObj.offsetY = (int)((gui.pixelOffset.y - eachObj.theGUITexture.pixelInset.y) * -1);
                }
                // If both a texture and a text are set, the text's offset overwrites the
                // texture's.
                if (eachObj.theGUIText != null)
                {
                    eachObj.offsetX = (int)((gui.pixelOffset.x - eachObj.theGUIText.pixelOffset.x) * -1);
                    eachObj.offsetY = (int)((gui.pixelOffset.y - eachObj.theGUIText.pixelOffset.y) * -1);
                }
            }

        }

        // Placement adds to the current offset, so it must start from zero or the anchor position
        // would stack on the old value.
        SetOffsetX(0);
        SetOffsetY(0);

        Placement();

        if (childObjects.Length > 0)
        {
            foreach (dguiLocationChildObjects eachObj in childObjects)
            {
                if (eachObj.theGUITexture != null)
                {
                    Rect inset = eachObj.theGUITexture.pixelInset;
                    // Continuing the example, a new parent offset of (100,500) puts the child at
                    // (120,530).
                    inset.x = (gui.pixelOffset.x + eachObj.offsetX);
                    eachObj.theGUITexture.pixelInset = inset;
                    inset = eachObj.theGUITexture.pixelInset;
                    inset.y = (gui.pixelOffset.y + eachObj.offsetY);
                    eachObj.theGUITexture.pixelInset = inset;
                }
                if (eachObj.theGUIText != null)
                {
                    Vector2 offset = eachObj.theGUIText.pixelOffset;
                    offset.x = (gui.pixelOffset.x + eachObj.offsetX);
                    eachObj.theGUIText.pixelOffset = offset;
                    offset = eachObj.theGUIText.pixelOffset;
                    offset.y = (gui.pixelOffset.y + eachObj.offsetY);
                    eachObj.theGUIText.pixelOffset = offset;
                }
            }
        }
    }

    //When the screen positions change, react accordingly to these changes

    public virtual void Placement()
    {
        // Example for Top_Right on a 1024x768 screen with size 150x70 and margins 10: x = 1024 -
        // 150 - 10 = 864, y = 768 - 70 - 10 = 688.
        if (location == dguiLocations.Top_Left)
        {
            SetOffsetX(gui.pixelOffset.x + 0 + spaceX);
            SetOffsetY(gui.pixelOffset.y + (Screen.height - guiSizeY) - spaceY);

        }

        else if (location == dguiLocations.Top)
        {
            // Centering uses integer division, so for width 1024 and guiSizeX 150 the x is 512 -
            // 75 = 437 plus spaceX.
            SetOffsetX(gui.pixelOffset.x + (Screen.width / 2 - guiSizeX / 2) + spaceX);
            SetOffsetY(gui.pixelOffset.y + (Screen.height - guiSizeY) - spaceY);

        }

        else if (location == dguiLocations.Top_Right)
        {
            SetOffsetX(gui.pixelOffset.x + (Screen.width - guiSizeX) - spaceX);
            SetOffsetY(gui.pixelOffset.y + (Screen.height - guiSizeY) - spaceY);

        }

        else if (location == dguiLocations.Left)
        {
            // On the middle row spaceY is added, moving the text up, while the top row subtracts
            // it.
            SetOffsetX(gui.pixelOffset.x + 0 + spaceX);
            SetOffsetY(gui.pixelOffset.y + (Screen.height / 2 - guiSizeY / 2) + spaceY);

        }

        else if (location == dguiLocations.Middle)
        {
            SetOffsetX(gui.pixelOffset.x + (Screen.width / 2 - guiSizeX / 2) + spaceX);
            SetOffsetY(gui.pixelOffset.y + (Screen.height / 2 - guiSizeY / 2) + spaceY);

        }

        else if (location == dguiLocations.Right)
        {
            SetOffsetX(gui.pixelOffset.x + (Screen.width - guiSizeX) - spaceX);
            SetOffsetY(gui.pixelOffset.y + (Screen.height / 2 - guiSizeY / 2) + spaceY);

        }

        else if (location == dguiLocations.Bottom_Left)
        {
            SetOffsetX(gui.pixelOffset.x + spaceX);
            SetOffsetY(gui.pixelOffset.y + spaceY);

        }

        else if (location == dguiLocations.Bottom)
        {
            SetOffsetX(gui.pixelOffset.x + (Screen.width / 2 - guiSizeX / 2) + spaceX);
            SetOffsetY(gui.pixelOffset.y + spaceY);

        }

        else if (location == dguiLocations.Bottom_Right)
        {
            SetOffsetX(gui.pixelOffset.x + (Screen.width - guiSizeX) - spaceX);
            SetOffsetY(gui.pixelOffset.y + spaceY);

        }
    }

    /// <summary>
    /// Vector2 is a value type, so the offset is copied, changed and assigned back.
    /// </summary>
    void SetOffsetX(float value)
    {
        Vector2 offset = gui.pixelOffset;
        offset.x = value;
        gui.pixelOffset = offset;
    }

    void SetOffsetY(float value)
    {
        Vector2 offset = gui.pixelOffset;
        offset.y = value;
        gui.pixelOffset = offset;
    }
}
