/*
 * Holds the signed-in player's id, name, country, team and generated password, and exchanges them
 * with the server. GetID posts these fields and reads the user id from the first ';'-separated
 * field of the reply; TeamNextTap calls it after creating the user. LogOut stops step counting and
 * uploads any steps not yet sent, then clears the player data, UI labels and step counters. With
 * nothing to send, it clears them at once. Update mirrors the name into a TextMesh every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerManager : MonoBehaviour
{
    public Steps steps;
    public StepButtonTap stepButtonTap;
    public GPSManager gps;

    public int user_id;
    public string name;
    public int country_id;
    public int team_id;
    public string password;

    public string[] idString;

    public TextMesh nicknameTxt;
    public InputField inputNameTxt;

    // For Log Out Reset User Data
    public CountryDropTap countryDropTap;
    public TeamDropTap teamDropTap;


    public void GetID()
    {
        StartCoroutine(GetUserID(country_id, team_id, name, password));
    }

    IEnumerator GetUserID(int country_id, int team_id, string username, string password)
    {
        WWWForm form = new WWWForm();
        form.AddField("country_idPost", country_id);
        form.AddField("team_idPost", team_id);
        form.AddField("namePost", username);
        form.AddField("passwordPost", password);

        WWW www = new WWW("https://challenge.example/php/get_user_id.php", form);

        yield return www;

        // For example, a reply of "42;..." gives user_id 42. An empty or non-numeric first field
        // makes int.Parse throw, which ends the coroutine and leaves user_id unchanged.
        idString = www.text.Split(';');

        // ***** UserID
        user_id = int.Parse(idString[0]);
    }

    public void LogOut()
    {
        // Reset Step Per Log Out
        inputNameTxt.text = string.Empty;
        gps.enabled = false;

        steps.activateStep = false;
        // Only steps counted since the last upload are sent. For example, totalSteps 130 and
        // prevSteps 100 give updateSteps 30, and prevSteps moves to 130 so those steps aren't
        // counted twice.
        steps.updateSteps = steps.totalSteps - steps.prevSteps;
        steps.prevSteps = steps.totalSteps;

        // When there are steps to send, the reset is left to UpdateStepsWWW, which performs it
        // only after the upload succeeds; if the upload fails, the player stays signed in.
        if (steps.updateSteps > 0)
        {
            StartCoroutine(UpdateStepsWWW(user_id, team_id, steps.updateSteps));
        }
        else
        {
            // This is the same reset as the success path of UpdateStepsWWW, so any change to what
            // logout clears must be made in both places.
            user_id = 0;

            name = null;
            inputNameTxt.text = string.Empty;

            // Reset Player Country Data
            countryDropTap.countryText.text = "SELECT COUNTRY";

            // Reset Player Team Data
            teamDropTap.teamText.text = "SELECT TEAM";

            password = null;
            idString = null;

            steps.totalSteps = 0;
            steps.updateSteps = 0;
            steps.prevSteps = 0;
            steps.activateStep = false;

            // Zeroing counter returns StepButtonTap to its stopped state, because it decides state
            // from odd and even counts.
            stepButtonTap.counter = 0;
        }
    }

    void Update()
    {
        nicknameTxt.text = name;
    }

    IEnumerator UpdateStepsWWW(int user_id, int team_id, int step)
    {
        WWWForm form = new WWWForm();
        form.AddField("user_idPost", user_id);
        form.AddField("team_idPost", team_id);
        form.AddField("stepPost", step);

        WWW www = new WWW("http://challenge.example/php/insert_analytics.php", form);

        yield return www;

        // On failure, prevSteps moves back by the batch size, for example 130 - 30 = 100, so the
        // next totalSteps - prevSteps includes these steps again; the logout reset is skipped.
        if (www.error != null)
        {
            Debug.Log(www.error);
            // The batch goes out again with the next one.
            steps.prevSteps -= step;
        }
        else
        {
            // Waits one second after a successful upload before clearing the player data.
            yield return new WaitForSeconds(1f);
            // Reset Step Per Log Out
            this.user_id = 0;

            name = null;
            inputNameTxt.text = string.Empty;

            // Reset Player Country Data
            countryDropTap.countryText.text = "SELECT COUNTRY";

            // Reset Player Team Data
            teamDropTap.teamText.text = "SELECT TEAM";

            password = null;
            idString = null;

            steps.totalSteps = 0;
            steps.updateSteps = 0;
            steps.prevSteps = 0;
            steps.activateStep = false;

            stepButtonTap.counter = 0;
        }
    }
}
