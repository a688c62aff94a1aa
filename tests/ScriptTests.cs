/*
 * Checks the small scripts, each on a fresh stub scene: HUD placement, the FPS counter, the pro
 * and buy buttons, the objects removed by saved keys, the redirect, the end-screen camera and the
 * logo fade. Time moves through Engine.Frame and input through Engine.SetTouches and Engine.Click.
 * Results are read from offsets, texts, Find and OpenIABGame.Instance.requestedSku.
 */
using UnityEngine;
using Xunit;

public class ScriptTests
{
    public ScriptTests()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        OpenIABGame.Instance.requestedSku = null;
    }

    static GuitextPositioning MakeHud(dguiLocations location, int space)
    {
        GameObject hud = new GameObject("HUD");
        // The (10, 10) start matters: children later move by as much as placement moves this
        // offset.
        hud.AddComponent<GUIText>().pixelOffset = new Vector2(10, 10);
        GuitextPositioning positioning = hud.AddComponent<GuitextPositioning>();
        positioning.location = location;
        positioning.spaceX = positioning.spaceY = space;
        return positioning;
    }

    [Theory]
    [InlineData(dguiLocations.Top_Right, 1136, 10, 976, 560)]
    [InlineData(dguiLocations.Top, 1135, 0, 492, 570)]
    [InlineData(dguiLocations.Left, 1136, 10, 10, 295)]
    public void TheHudTextIsPlacedAtItsLocation(dguiLocations location, int width, int space, float x, float y)
    {
        Screen.SetResolution(width, 640, false);
        GuitextPositioning positioning = MakeHud(location, space);
        Engine.Frame(0);
        Assert.Equal(new Vector2(x, y), positioning.guiText.pixelOffset);
    }

    [Fact]
    public void HudChildrenKeepTheirDistanceAndThePlacementIsDoneOnce()
    {
        Screen.SetResolution(1136, 640, false);
        GuitextPositioning positioning = MakeHud(dguiLocations.Top_Right, 10);
        GUIText childText = new GameObject("Score").AddComponent<GUIText>();
        childText.pixelOffset = new Vector2(30, 40);
        GUITexture childTexture = new GameObject("Icon").AddComponent<GUITexture>();
        childTexture.pixelInset = new Rect(0, 0, 50, 50);
        positioning.childObjects = new[]
        {
            new dguiLocationChildObjects { theGUIText = childText },
            new dguiLocationChildObjects { theGUITexture = childTexture },
        };
        Engine.Frame(0);
        // A new screen size after the first frame must not move anything, because placement runs
        // only once.
        Screen.SetResolution(800, 600, false);
        Engine.Frame(0);
        Assert.Equal(new Vector2(976, 560), positioning.guiText.pixelOffset);
        // Children move as far as the HUD text did, from (10, 10) to (976, 560), that is (966,
        // 550): (30, 40) becomes (996, 590) and the inset's corner (0, 0) becomes (966, 550).
        Assert.Equal(new Vector2(996, 590), childText.pixelOffset);
        Assert.Equal(new Rect(966, 550, 50, 50), childTexture.pixelInset);
    }

    [Fact]
    public void TheFpsCounterShowsTheIntervalsMeanRate()
    {
        GameObject hud = new GameObject("HUD");
        GUIText text = hud.AddComponent<GUIText>();
        hud.AddComponent<FPS>().updateInterval = 0.04f;
        Engine.Frame(0.02f);
        Assert.Null(text.text);
        Engine.Frame(0.025f);
        // The frames add up to 0.045 s, past the 0.04 s interval; 45 is the mean of their rates, 1
        // / 0.02 = 50 and 1 / 0.025 = 40, not 2 / 0.045.
        Assert.Equal("45.00", text.text);
    }

    [Fact]
    public void TheFpsCounterSwitchesItselfOffWithoutAGuiText()
    {
        FPS fps = new GameObject("HUD").AddComponent<FPS>();
        Engine.Frame(0.02f);
        Assert.False(fps.enabled);
    }

    static GoProButton MakeProButton(bool openMainMenu)
    {
        GameObject button = new GameObject("ProButton");
        // Taps at x 10 land in this 100 by 50 inset, and taps at x 150 land outside it.
        button.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 100, 50);
        GoProButton goPro = button.AddComponent<GoProButton>();
        goPro.openMainMenu = openMainMenu;
        goPro.mainMenuUI = button.AddComponent<MainMenuUI>();
        return goPro;
    }

    /// <summary>
    /// The touch lasts a single 0.1 s frame and is then cleared, so one Tap is one Began touch.
    /// </summary>
    static void Tap(float x, TouchPhase phase)
    {
        Engine.SetTouches(new Touch { phase = phase, position = new Vector2(x, 10) });
        Engine.Frame(0.1f);
        Engine.SetTouches();
    }

    [Fact]
    public void ATapOnTheProButtonOpensTheStoreInMenuMode()
    {
        GoProButton button = MakeProButton(true);
        // Waiting 1.5 s gets past the button's start-up wait, which the 0.5 s row shows is not yet
        // over.
        Engine.Frame(1.5f);
        Tap(10, TouchPhase.Began);
        Assert.True(button.mainMenuUI.showStore);
        Assert.Null(OpenIABGame.Instance.requestedSku);
    }

    [Fact]
    public void ATapOnTheBuyButtonAsksForTheUpgradeOnceIn2Seconds()
    {
        MakeProButton(false);
        Engine.Frame(1.5f);
        Tap(10, TouchPhase.Began);
        Assert.Equal("fulv.f18a", OpenIABGame.Instance.requestedSku);
        OpenIABGame.Instance.requestedSku = null;
        // Asked at 1.6 s; the tap at 2.7 s, 1.1 s later, is ignored; the one at 3.8 s, 2.2 s
        // later, asks again.
        Engine.Frame(1);
        Tap(10, TouchPhase.Began);
        Assert.Null(OpenIABGame.Instance.requestedSku);
        Engine.Frame(1);
        Tap(10, TouchPhase.Began);
        Assert.Equal("fulv.f18a", OpenIABGame.Instance.requestedSku);
        // The billing stand-in answers unpaid, so the button stays.
        Assert.NotNull(GameObject.Find("ProButton"));
    }

    [Theory]
    [InlineData(0.5f, 10, TouchPhase.Began)]
    [InlineData(1.5f, 150, TouchPhase.Began)]
    [InlineData(1.5f, 10, TouchPhase.Moved)]
    public void AnEarlyOutsideOrLateTapDoesNothing(float wait, float x, TouchPhase phase)
    {
        GoProButton button = MakeProButton(true);
        Engine.Frame(wait);
        Tap(x, phase);
        Assert.False(button.mainMenuUI.showStore);
    }

    [Fact]
    public void AClickOnTheProButtonDoesWhatATapDoes()
    {
        GoProButton button = MakeProButton(true);
        Engine.Frame(0.5f);
        Engine.Click(new Vector2(10, 10));
        // A click before the wait is over is ignored, just as a tap is.
        Assert.False(button.mainMenuUI.showStore);
        Engine.Frame(1);
        Engine.Click(new Vector2(10, 10));
        Assert.True(button.mainMenuUI.showStore);
    }

    [Fact]
    public void OwningTheUpgradeRemovesTheProButton()
    {
        MakeProButton(false);
        Engine.Frame(0.1f);
        // The sku saved as a key after the first frame still removes the button, so the check runs
        // beyond start-up.
        PlayerPrefs.SetInt("fulv.f18a", 1);
        Engine.Frame(0.1f);
        Assert.Null(GameObject.Find("ProButton"));
    }

    static void MakeDemoObject(bool proKeyCheck)
    {
        GameObject banner = new GameObject("Banner");
        if (proKeyCheck)
            banner.AddComponent<DestroyIfProKeyExists>();
        else
            banner.AddComponent<DestroyIfPlayerPrefsExist>();
    }

    [Theory]
    [InlineData(true, "FULVL.PRO")]
    [InlineData(false, "FULV.F18A")]
    public void ADemoObjectGoesWhenAKeyIsSetAtStart(bool proKeyCheck, string key)
    {
        PlayerPrefs.SetInt(key, 1);
        MakeDemoObject(proKeyCheck);
        Engine.Frame(0.1f);
        Assert.Null(GameObject.Find("Banner"));
    }

    [Theory]
    [InlineData(true, "fulv.f18a")]
    [InlineData(false, "FULVL.PRO")]
    public void ADemoObjectStaysWhileNoKeyIsSetAndGoesWhenOneIs(bool proKeyCheck, string key)
    {
        MakeDemoObject(proKeyCheck);
        PlayerPrefs.SetInt("other", 1);
        Engine.Frame(0.1f);
        Assert.NotNull(GameObject.Find("Banner"));
        PlayerPrefs.SetInt(key, 1);
        Engine.Frame(0.1f);
        Assert.Null(GameObject.Find("Banner"));
    }

    [Fact]
    public void TheRedirectLoadsItsLevelOnItsFirstFrame()
    {
        new GameObject("Redirect").AddComponent<GoToLevel>();
        Engine.Frame(0.1f);
        // With nothing set, the redirect goes to BlackToMainMenu, and the stub only records the
        // name.
        Assert.Equal("BlackToMainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void TheEndScreenCameraEasesBackToItsRestingZ()
    {
        GameObject camera = new GameObject("EndCamera");
        camera.transform.position = new Vector3(0, 0, 10);
        CoolCameraPan pan = camera.AddComponent<CoolCameraPan>();
        Engine.Frame(0.25f);
        // Each quarter second halves what is left to z 10: 25 above it, then 12.5.
        Assert.Equal(35, camera.transform.position.z);
        Engine.Frame(0.25f);
        Assert.Equal(22.5f, camera.transform.position.z);
        for (int frame = 0; frame < 300; frame++)
            Engine.Frame(1 / 60f);
        // 300 frames is five seconds; == null uses the stub's check, which a destroyed component
        // passes, whereas Assert.Null would only test the reference.
        Assert.True(pan == null);
    }

    [Fact]
    public void TheLogoFadesInOverTwoSeconds()
    {
        GameObject logo = new GameObject("Logo");
        Material material = logo.AddComponent<Renderer>().sharedMaterial = new Material();
        logo.AddComponent<CoolTextureFade>();
        Engine.Frame(0);
        Assert.Equal(0, material.color.a);
        Engine.Frame(1);
        Assert.Equal(0.5f, material.color.a);
        Engine.Frame(1);
        Engine.Frame(1);
        // Three seconds in, alpha holds at 1 rather than passing it; at one second it was half.
        Assert.Equal(1, material.color.a);
    }
}
