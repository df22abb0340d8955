/*
 * Turns step tracking on and off with taps: odd tap counts start the Steps counter and GPSManager,
 * and even counts stop them and upload the steps gathered since the last upload. Update sets the
 * run label and indicator to match the current state. PlayerManager and TeamNextTap also zero
 * counter to force the stopped state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TouchScript.Gestures;

public class StepButtonTap : MonoBehaviour
{
    public PlayerManager playerManager;
    public GPSManager gps;
    public Steps steps;

    public int counter;

    public TextMesh runText;
    public GameObject runCircle;


    void OnEnable()
    {
        GetComponent<TapGesture>().Tapped += tappedHandler;
    }

    void OnDisable()
    {
        GetComponent<TapGesture>().Tapped -= tappedHandler;
    }

    public void tappedHandler(object sender, System.EventArgs e)
    {
        counter++;

        if (counter % 2 == 1)
        {
            steps.activateStep = true;
            gps.enabled = true;
        }
        else
        {
            steps.activateStep = false;
            gps.enabled = false;
            // Uses the same delta rule as PlayerManager.LogOut: only the steps between the last
            // upload and now are sent.
            steps.updateSteps = steps.totalSteps - steps.prevSteps;
            steps.prevSteps = steps.totalSteps;

            // A zero or negative difference sends nothing.
            if (steps.updateSteps > 0)
            {
                StartCoroutine(UpdateStepsWWW(playerManager.user_id, playerManager.team_id, steps.updateSteps));
            }
        }
    }

    public void Update()
    {
        if (counter % 2 == 1)
        {
            runText.text = "CALCULATING STEPS";
            runCircle.SetActive(true);
        }
        else
        {
            runText.text = "START RUN";
            runCircle.SetActive(false);
        }
    }

    IEnumerator UpdateStepsWWW(int user_id, int team_id, int step)
    {
        WWWForm form = new WWWForm();
        form.AddField("user_idPost", user_id);
        form.AddField("team_idPost", team_id);
        form.AddField("stepPost", step);

        WWW www = new WWW("http://challenge.example/php/insert_analytics.php", form);

        yield return www;

        // A failed upload moves prevSteps back so the next stop resends these steps; a successful
        // one changes nothing further here, unlike PlayerManager's version.
        if (www.error != null)
        {
            Debug.Log(www.error);
            // The batch goes out again with the next one.
            steps.prevSteps -= step;
        }

    }
}
