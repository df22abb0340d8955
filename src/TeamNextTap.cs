/*
 * Submits the team step. With no team chosen, it shakes the placeholder text and locks the button
 * for 0.5 s. Otherwise it generates a random password, slides to the step screen, zeroes every
 * step counter and registers the player. CreateUser posts country, team, name and password; after
 * a successful reply it waits a second and calls PlayerManager.GetID, which sends the same four
 * fields to fetch the id.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TeamNextTap : MonoBehaviour
{
    public PlayerManager playerManager;
    public Steps steps;
    public StepButtonTap stepButtonTap;

    public RectTransform defaultTeamTxt;
    public Button teamNextTapBtn;
    public Transform canvas00;
    public Transform canvas03;
    public Transform bgDesign;
    public Transform step04;

    public void SubmitTap()
    {
        if (playerManager.team_id == 0)
        {
            Debug.Log("ERROR: Team Not Select!");

            defaultTeamTxt.DOPunchAnchorPos(new Vector2(10f, 0f), 0.5f, 10, 0f, false);
            teamNextTapBtn.interactable = false;
            StartCoroutine(OnInteractable());
        }
        else
        {
            // For random password
            int passwordLength = UnityEngine.Random.Range(20, 20);
            const string passwordChars = "abcdefghijklmnopqrstuvwxyz0123456789";
            System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider();
            byte[] randomBytes = new byte[4];

            // The password is rebuilt from empty on every successful submit, replacing any earlier
            // one.
            playerManager.password = string.Empty;
            for (int i = 0; i < passwordLength; i++)
            {
                rng.GetBytes(randomBytes);
                // Each character draws 4 random bytes as a uint and reduces it modulo 36 into
                // passwordChars; for example, a value of 40 gives index 4, which is 'e'.
                uint randomValue = System.BitConverter.ToUInt32(randomBytes, 0);
                playerManager.password += passwordChars[(int)(randomValue % (uint)passwordChars.Length)];
            }

            // ************ UI Moving *****************
            canvas00.DOLocalMoveX(-1100, 0.3f, false);
            canvas03.DOLocalMoveX(-1100, 0.3f, false);
            bgDesign.DOLocalMoveX(-123, 0.3f, false);
            step04.DOLocalMoveX(123, 0.3f, false);

            // ** Total Step Reset
            steps.totalSteps = 0;
            steps.updateSteps = 0;
            steps.prevSteps = 0;
            steps.activateStep = false;

            // Zeroing counter leaves StepButtonTap stopped, so the next tap starts counting.
            stepButtonTap.counter = 0;

            // Player Data Write to PHP
            StartCoroutine(CreateUser(playerManager.country_id, playerManager.team_id, playerManager.name, playerManager.password));
        }

    }

    // Wait button to be interactable 0.5s later
    // for Debug error only
    IEnumerator OnInteractable()
    {
        yield return new WaitForSeconds(0.5f);
        teamNextTapBtn.interactable = true;
    }

    IEnumerator CreateUser(int country_id, int team_id, string username, string password)
    {
        WWWForm form = new WWWForm();
        form.AddField("country_idPost", country_id);
        form.AddField("team_idPost", team_id);
        form.AddField("namePost", username);
        form.AddField("passwordPost", password);

        WWW www = new WWW("https://challenge.example/php/insert_users.php", form);

        yield return www;

        if (www.error != null)
        {
            Debug.Log(www.error);
        }
        else
        {
            // On error, GetID is never called and user_id keeps its previous value.
            yield return new WaitForSeconds(1f);

            // Get User ID Call Here
            playerManager.GetID();
        }
    }
}
