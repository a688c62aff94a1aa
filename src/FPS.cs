using UnityEngine;

/// <summary>
/// FPS. 
/// 
/// For testing optimization in games.
/// </summary>
[System.Serializable]
public class FPS : MonoBehaviour
{
    //Instance Variables

    public float updateInterval; //Update the set amount of time instead of every frame for better optimization
    private float accum; //Accumulation
    private int frames; //Frames drawn over the interval
    private float timeleft; //Left Time for current interval

    //Sub Functions

    //Required to add the variable to the inspector

    public FPS()
    {
        updateInterval = 0.5f;
    }

    //Use this for initialization

    public virtual void Start()
    {
        // Without a GUIText the script turns itself off, so Update never runs.
        if (!GetComponent("GUIText"))
        {
            print("FramesPerSecond needs a GUIText component!");
            enabled = false;
            return;
        }
        timeleft = updateInterval;
    }

    //Update is called once per frame

    public virtual void Update()
    {
        //Inside here we calculate and show the FPS.

        timeleft -= Time.deltaTime;
        // timeScale / deltaTime is this frame's rate. Summing and dividing by frames gives the
        // interval mean: frames of 0.02 s and 0.025 s give (50 + 40) / 2 = 45.
        accum = accum + Time.timeScale / Time.deltaTime;
        frames++;

        // Interval ended - Apply new FPS
        if (timeleft <= 0.0)
        {
            guiText.text = (accum / frames).ToString("f2");
            // Counters restart so each reading covers only the last interval.
            timeleft = updateInterval;
            accum = 0.0f;
            frames = 0;
        }
    }
}
