/*
 * Counts steps from the accelerometer while activateStep is set, and only while GPSManager reports
 * movement. FixedUpdate keeps a fast and a slow smoothed acceleration magnitude. Their difference
 * rising above hiLim counts one step, and it must drop below loLim before another step can count.
 * Other components read and reset the three step counters for uploads.
 */
using UnityEngine;

public class Steps : MonoBehaviour
{
    public GPSManager gps;
    public int totalSteps;
    public bool activateStep;

    public int updateSteps;
    public int prevSteps;

    private float loLim = 0.005f;
    private float hiLim = 0.05f;
    private bool stateH = false;

    private float curAcc = 0.0f;
    private float avgAcc = 0.0f;

    private float fHigh = 8.0f;
    private float fLow = 0.2f;

    public TextMesh stepText;

    void Start()
    {
        prevSteps = updateSteps;
    }

    void FixedUpdate()
    {
        if (activateStep == true)
        {
            // Low-pass filter to reduce noise.
            curAcc = Mathf.Lerp(curAcc, Input.acceleration.magnitude, Time.deltaTime * fHigh);
            // fLow is 40 times smaller than fHigh, so avgAcc drifts slowly and acts as the
            // baseline that curAcc is compared against.
            avgAcc = Mathf.Lerp(avgAcc, Input.acceleration.magnitude, Time.deltaTime * fLow);
            float delta = curAcc - avgAcc;

            // Between 0.005 and 0.05 the state holds, so jitter around a single threshold can't
            // count one movement twice.
            if (!stateH)
            {
                if (delta > hiLim)
                {
                    stateH = true;

                    if (gps.moving == true)
                    {
                        totalSteps += 1;
                    }
                }
            }
            else
            {
                if (delta < loLim)
                {
                    stateH = false;
                }
            }
        }

        stepText.text = totalSteps.ToString();
    }
}
