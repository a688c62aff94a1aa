// Plays the engine's part: builds one scene in code from every script of src/, runs about two
// seconds of frames and prints what the scripts computed.
using UnityEngine;

// At 1136 by 640 the cockpit tests show setup taking iPhone5StartPosition as the resting pose, and
// the HUD test puts the top-right text at (976, 560).
Screen.SetResolution(1136, 640, false);

// The cockpit finds its plane by this name; in the cockpit tests, without such an object the view
// does not move at all.
new GameObject("AIRPLANE");
Cockpit cockpit = new GameObject("Cockpit").AddComponent<Cockpit>();
cockpit.transition.iPhone5StartPosition = new Vector3(0, 0.5f, 2);
cockpit.transition.zoomAmount = 1;
cockpit.transition.speed = 4;
// With a material set and use550mph left false, the panel test shows the 200 mph texture loaded
// and the speed scale set to 240, clamped at 220.
cockpit.panel.material = new Material();
cockpit.panel.path200mph = "Cockpit/Panel200mph";
cockpit.speed.pointer = Part("SpeedPointer", cockpit.transform);
cockpit.speed.maxRotation = 360;
cockpit.altitude.pointer = Part("AltitudePointer", cockpit.transform);
cockpit.altitude.smallPointer = Part("AltitudeSmallPointer", cockpit.transform);
cockpit.altitude.maxSpeed = 10000;
cockpit.altitude.maxRotation = 360;
cockpit.compass.pointer = Part("CompassPointer", cockpit.transform);
cockpit.horizon.wingTrans = Part("Wing", cockpit.transform);
cockpit.horizon.pitchTrans = Part("Pitch", Part("Horizon", cockpit.transform));
cockpit.horizon.pitchMultiplier = 1;
cockpit.horizon.maxPitch = 30;
cockpit.horizon.lerpSpeed = 20;
cockpit.horizon.moveMaxY = 0.1f;
// Every pending Awake runs before any Start, so CameraController.cc is set before the cockpit's
// first Start even though the camera is made after the cockpit.
new GameObject("Camera").AddComponent<CameraController>().cameraMode = CameraMode.Cockpit;

GameObject hud = new GameObject("HUD");
GUIText hudText = hud.AddComponent<GUIText>();
hud.AddComponent<FPS>();
GuitextPositioning positioning = hud.AddComponent<GuitextPositioning>();
positioning.location = dguiLocations.Top_Right;
positioning.spaceX = positioning.spaceY = 10;

// Engine.Click and taps hit this inset; the frame-90 touch at (100, 50) falls inside it, and the
// frame-100 click at (400, 50) falls inside the BuyButton's.
GoProButton storeButton = ProButton("StoreButton", new Rect(20, 20, 200, 80));
storeButton.mainMenuUI = storeButton.gameObject.AddComponent<MainMenuUI>();
ProButton("BuyButton", new Rect(300, 20, 200, 80)).openMainMenu = false;
new GameObject("DemoBanner").AddComponent<DestroyIfProKeyExists>();
new GameObject("DemoBadge").AddComponent<DestroyIfPlayerPrefsExist>();
GameObject endCamera = new GameObject("EndCamera");
endCamera.AddComponent<CoolCameraPan>();
GameObject logo = new GameObject("Logo");
Material logoMaterial = logo.AddComponent<Renderer>().sharedMaterial = new Material();
logo.AddComponent<CoolTextureFade>();
// The stub's LoadLevel only renames the level and restarts Time.timeSinceLevelLoad, so every
// object made above keeps running after the redirect.
new GameObject("Redirect").AddComponent<GoToLevel>();

for (int frame = 1; frame <= 125; frame++)
{
    // Only frame 90 gets a touch; the empty array on every other frame keeps that touch from being
    // seen twice.
    Engine.SetTouches(frame == 90 ? new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(100, 50) } } : new Touch[0]);
    if (frame == 100)
        Engine.Click(new Vector2(400, 50));
    // The dial values are written after each frame, so each frame works from the previous frame's
    // values and those written after frame 125 reach no frame.
    Engine.Frame(1 / 60f);
    // A plane's script writes the dial values each frame.
    Cockpit.comp.speed.current = frame * 2;
    Cockpit.comp.altitude.current = 1200 + frame * 10;
    Cockpit.comp.compass.current = frame;
    Cockpit.comp.horizon.wingRot = -15;
    Cockpit.comp.horizon.pitch = 12;
}

Debug.Log("Cockpit position: " + cockpit.transform.localPosition);
Debug.Log("Needles: speed " + cockpit.speed.pointer.localEulerAngles.z + ", altitude " + cockpit.altitude.pointer.localEulerAngles.z
    + " / " + cockpit.altitude.smallPointer.localEulerAngles.z + ", compass " + cockpit.compass.pointer.localEulerAngles.z
    + ", wing " + cockpit.horizon.wingTrans.localEulerAngles.z + ", pitch y " + cockpit.horizon.pitchTrans.localPosition.y);
Debug.Log("FPS text: " + hudText.text + ", HUD offset: " + hudText.pixelOffset);
Debug.Log("Pan camera z: " + endCamera.transform.position.z + ", logo alpha: " + logoMaterial.color.a);
Debug.Log("Level loaded: " + Application.loadedLevelName + ", store shown: " + storeButton.mainMenuUI.showStore
    + ", sku asked: " + OpenIABGame.Instance.requestedSku);
foreach (string name in new[] { "StoreButton", "BuyButton", "DemoBanner", "DemoBadge" })
    Debug.Log(name + (GameObject.Find(name) != null ? " is still there" : " is gone"));

// Parents a bare object under the given transform, so the stub adds the parent's position to it
// and a needle moves with the cockpit.
static Transform Part(string name, Transform parent)
{
    Transform part = new GameObject(name).transform;
    part.parent = parent;
    return part;
}

static GoProButton ProButton(string name, Rect inset)
{
    GameObject button = new GameObject(name);
    button.AddComponent<GUITexture>().pixelInset = inset;
    return button.AddComponent<GoProButton>();
}
