/*
 * Copies the current total step count into a UI Text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class SummaryUI : MonoBehaviour
{
    public Steps steps;

    public Text stepTxt;

    void Update()
    {
        stepTxt.text = steps.totalSteps.ToString();
    }
}
