/*
 * Checks Cockpit against the stub engine: each test builds a cockpit with MakeCockpit, runs a
 * frame or two and reads poses, dial angles and panel settings back. Parallel runs are off because
 * the engine, Time, Screen and Cockpit.comp are static and shared, and the constructor resets them
 * before every test.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CockpitTests
{
    public CockpitTests()
    {
        // Reset also sets the screen back to 1024 by 768, so only the test that sets 1136 by 640
        // runs at that size.
        Engine.Reset();
        PlayerPrefs.DeleteAll();
    }

    static Transform Part(string name, Transform parent)
    {
        Transform part = new GameObject(name).transform;
        part.parent = parent;
        return part;
    }

    static Cockpit MakeCockpit()
    {
        Cockpit cockpit = new GameObject("Cockpit").AddComponent<Cockpit>();
        cockpit.transform.localPosition = new Vector3(0, 1, 4);
        cockpit.transition.iPhone5StartPosition = new Vector3(1, 2, 3);
        cockpit.transition.zoomAmount = 2;
        cockpit.transition.speed = 2;
        cockpit.speed.pointer = Part("SpeedPointer", cockpit.transform);
        cockpit.speed.maxSpeed = 240;
        cockpit.speed.maxClamp = 220;
        cockpit.speed.maxRotation = 360;
        cockpit.altitude.pointer = Part("AltitudePointer", cockpit.transform);
        cockpit.altitude.smallPointer = Part("AltitudeSmallPointer", cockpit.transform);
        cockpit.altitude.maxSpeed = 10000;
        cockpit.altitude.maxRotation = 360;
        cockpit.compass.pointer = Part("CompassPointer", cockpit.transform);
        cockpit.horizon.wingTrans = Part("Wing", cockpit.transform);
        cockpit.horizon.pitchTrans = Part("Pitch", Part("Horizon", cockpit.transform));
        // The pitch checks read pitchTrans.localPosition, so this parent's y of 5 must not show up
        // in their expected 1.5 and 3.5.
        cockpit.horizon.pitchTrans.parent.localPosition = new Vector3(0, 5, 0);
        cockpit.horizon.pitchMultiplier = 1;
        cockpit.horizon.maxPitch = 30;
        cockpit.horizon.lerpSpeed = 10;
        cockpit.horizon.moveMaxY = 2;
        cockpit.horizon.pitchOffset = 0.5f;
        return cockpit;
    }

    [Fact]
    public void SetupTakesThePlaneAndPushesTheEndPoseBack()
    {
        GameObject plane = new GameObject("AIRPLANE");
        Cockpit cockpit = MakeCockpit();
        // Frame(0) runs Awake, Start and the updates with a deltaTime of 0, so setup is done but
        // nothing has eased yet.
        Engine.Frame(0);
        Assert.Same(plane.transform, cockpit.plane);
        Assert.Equal(new Vector3(0, 1, 4), cockpit.transition.startPosition);
        Assert.Equal(new Vector3(0, -2, 2), cockpit.transition.endPosition);
    }

    [Fact]
    public void OnAnIPhone5ScreenTheRestingPoseIsTheIPhone5One()
    {
        Screen.SetResolution(1136, 640, false);
        Cockpit cockpit = MakeCockpit();
        Engine.Frame(0);
        Assert.Equal(new Vector3(1, 2, 3), cockpit.transition.startPosition);
    }

    [Theory]
    [InlineData(true, true, "Panel550", 600, 550)]
    [InlineData(false, true, "Panel200", 240, 220)]
    [InlineData(true, false, null, 1, 1)]
    public void ThePanelTextureAndSpeedScaleSwitchTogether(bool use550mph, bool withMaterial, string texture, float maxSpeed, float maxClamp)
    {
        Cockpit cockpit = MakeCockpit();
        cockpit.panel.use550mph = use550mph;
        cockpit.panel.path550mph = "Panel550";
        cockpit.panel.path200mph = "Panel200";
        cockpit.panel.material = withMaterial ? new Material() : null;
        cockpit.speed.maxSpeed = cockpit.speed.maxClamp = 1;
        Engine.Frame(0);
        Assert.Equal(texture, withMaterial ? cockpit.panel.material.mainTexture.name : null);
        Assert.Equal(maxSpeed, cockpit.speed.maxSpeed);
        Assert.Equal(maxClamp, cockpit.speed.maxClamp);
    }

    [Fact]
    public void AnUnusedCockpitIsSwitchedOffAfterItsSetup()
    {
        Cockpit cockpit = MakeCockpit();
        cockpit.dontUseCockpitForThisPlane = true;
        Engine.Frame(0);
        Assert.Equal(new Vector3(0, -2, 2), cockpit.transition.endPosition);
        Assert.Null(GameObject.Find("Cockpit"));
        // Find skips inactive objects, so this shows the switch-off reached the grandchild Pitch
        // as well.
        Assert.Null(GameObject.Find("Pitch"));
    }

    [Theory]
    [InlineData(true, CameraMode.Cockpit, true, 0.5f, 2)]
    [InlineData(true, CameraMode.Chase, true, -1, 1)]
    [InlineData(false, CameraMode.Cockpit, true, -1, 1)]
    [InlineData(true, CameraMode.Cockpit, false, 0, 0)]
    public void TheViewEasesTowardTheCameraModesPose(bool withController, CameraMode mode, bool withPlane, float y, float z)
    {
        if (withController)
            new GameObject("Camera").AddComponent<CameraController>().cameraMode = mode;
        if (withPlane)
            new GameObject("AIRPLANE");
        Cockpit cockpit = MakeCockpit();
        Engine.Frame(0);
        cockpit.transform.localPosition = Vector3.zero;
        Engine.Frame(0.25f);
        Assert.Equal(new Vector3(0, y, z), cockpit.transform.localPosition);
    }

    [Fact]
    public void TheDialsShowTheValuesWrittenThroughComp()
    {
        new GameObject("Camera").AddComponent<CameraController>().cameraMode = CameraMode.Cockpit;
        new GameObject("AIRPLANE");
        Cockpit cockpit = MakeCockpit();
        Engine.Frame(0);
        Cockpit.comp.speed.current = 120;
        Cockpit.comp.altitude.current = 2500;
        Cockpit.comp.compass.current = 75;
        Cockpit.comp.horizon.wingRot = 20;
        Cockpit.comp.horizon.pitch = 50;
        Engine.Frame(1);
        // 120 of a maxSpeed of 240 is half of the 360-degree sweep.
        Assert.Equal(180, cockpit.speed.pointer.localEulerAngles.z);
        Assert.Equal(180, cockpit.altitude.pointer.localEulerAngles.z);
        // The small needle takes the full 10000 in one turn: 2500 / 10000 * 360 = 90.
        Assert.Equal(90, cockpit.altitude.smallPointer.localEulerAngles.z);
        Assert.Equal(75, cockpit.compass.pointer.localEulerAngles.z);
        Assert.Equal(20, cockpit.horizon.wingTrans.localEulerAngles.z);
        // Pitch 50 is clamped to 30, and the shown pitch moves 10 a second toward it.
        Assert.Equal(1.5f, cockpit.horizon.pitchTrans.localPosition.y);

        Cockpit.comp.speed.current = 300;
        Engine.Frame(5);
        // 300 is past maxClamp 220, so the needle stops at 220 / 240 * 360 = 330.
        Assert.Equal(330, cockpit.speed.pointer.localEulerAngles.z);
        // After five more seconds the shown pitch has reached the clamped 30, and the 20 more
        // degrees raised the y by 2.
        Assert.Equal(3.5f, cockpit.horizon.pitchTrans.localPosition.y);
    }
}
