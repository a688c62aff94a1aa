/*
 * A tap or click on this button either sets showStore on the linked MainMenuUI or, with
 * openMainMenu off, calls OpenIABGame's PurchaseProduct for the listed product, and the button
 * removes itself once that key exists in PlayerPrefs. Input is ignored during the first second
 * after level load, and each accepted press blocks the next for two seconds through timeOut.
 */
using UnityEngine;

/// <summary>
/// Go pro button. 
/// 
/// For the special pro button with in game payments while in demo.
/// </summary>
[System.Serializable]
public class GoProButton : MonoBehaviour
{
    float timeOut;
    public bool openMainMenu;
    public MainMenuUI mainMenuUI;

    public GoProButton()
    {
        openMainMenu = true;
    }

    public virtual void Start()
    {
        if (PlayerPrefs.HasKey("fulv.f18a"))
            Destroy(this.gameObject);
    }

    public virtual void SetTimeOut(float time)
    {
        timeOut = time;
    }

    public virtual void Update()
    {
        if (PlayerPrefs.HasKey("fulv.f18a"))
            Destroy(this.gameObject);
     
        if(Time.timeSinceLevelLoad > 1)
         if (Input.touchCount > 0)
             if (Input.GetTouch(0).phase == TouchPhase.Began)
                 if (guiTexture.HitTest(Input.GetTouch(0).position))
                     if (timeOut <= 0)
                     {
                         PurchaseUpgrade();
                         timeOut = 2;
                     }

        // Counts the lockout down; at zero or below presses are accepted again.
        if (timeOut > 0)
            timeOut = timeOut - Time.deltaTime;
    }

    public virtual void OnMouseDown()
    {
        if (timeOut <= 0 && Time.timeSinceLevelLoad > 1)
        {
            PurchaseUpgrade();
            timeOut = 2;
        }
    }

    public virtual void PurchaseUpgrade()
    {
        if (openMainMenu)
        {
            // With no menu linked, the press does nothing.
            if (mainMenuUI != null)
                mainMenuUI.showStore = true;
        }
        else
         OpenIABGame.Instance.PurchaseProduct("fulv.f18a", "payload");
    }
}
