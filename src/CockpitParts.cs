/*
 * Plain data for the cockpit: the panel's texture choice, the zoom poses and one class per dial
 * with its transforms and live values, none with methods. As [Serializable] classes that are not
 * engine objects, each field of these types gets a fresh instance from AddComponent, so setup code
 * can write into them at once.
 */
using UnityEngine;

/// <summary>
/// Cockpit parts. The sub-classes that Cockpit sets up and drives.
/// </summary>

[System.Serializable]
public class CockpitPanel
{
    public Material material;
    public bool use550mph;
    public string path550mph;
    public string path200mph;
}

[System.Serializable]
public class CockpitTransition
{
    public Vector3 iPhone5StartPosition;
    public Vector3 startPosition;
    public Vector3 endPosition;
    public float zoomAmount;
    public float speed;
}

[System.Serializable]
public class CockPitSpeed
{
    public Transform pointer;
    public float current;
    public float destinationAngle;
    public float maxSpeed;
    /// <summary>
    /// In the dial test the needle stops at maxClamp: with maxSpeed 240 and maxRotation 360, a
    /// current of 300 is shown as 220, at 330 degrees.
    /// </summary>
    public float maxClamp;
    public float maxRotation;
}

[System.Serializable]
public class CockPitAltitude
{
    public Transform pointer;
    public Transform smallPointer;
    public float current;
    public float hundredsHelper;
    public float destinationAngleHundreds;
    public float destinationAngle;
    public float maxSpeed;
    public float maxRotation;
}

[System.Serializable]
public class CockPitCompass
{
    public Transform pointer;
    public float current;
}

[System.Serializable]
public class CockPitHorizon
{
    public Transform pitchTrans;
    public Transform wingTrans;
    public float originalYpos;
    public float wingRot;
    public float pitch;
    public float pitchMultiplier;
    public float maxPitch;
    public float lerpPitch;
    public float lerpSpeed;
    public float moveMaxY;
    public float pitchOffset;
}
