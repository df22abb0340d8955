/*
 * Opens and closes the team list on alternating calls and converts the chosen team's display text
 * into a numeric team id for PlayerManager. The parity of teamCounter holds the open state: odd
 * counts show the list and hide the next button, back button and instructions, and even counts
 * reverse that and snap the list contents to y -509.5373. TeamSelectTap also increments
 * teamCounter when an item is picked, which keeps the parity in step with the list closing.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class TeamDropTap : MonoBehaviour
{
    public PlayerManager playerManager;

    public GameObject teamList;

    public GameObject teamNextBtn;
    public GameObject teamBackBtn;
    public GameObject teamInstrucTxt;

    public Text teamText;
    public RectTransform itemContainer;

    public Button teamNextTapBtn;

    public int teamCounter;


    public void DropTap()
    {
        teamCounter++;

        if (teamCounter % 2 == 1)
        {
            teamList.SetActive(true);

            teamNextBtn.SetActive(false);
            teamBackBtn.SetActive(false);
            teamInstrucTxt.SetActive(false);
        }
        else
        {
            teamList.SetActive(false);

            teamNextBtn.SetActive(true);
            teamBackBtn.SetActive(true);
            teamInstrucTxt.SetActive(true);
            teamNextTapBtn.interactable = true;

            itemContainer.DOLocalMoveY(-509.5373f, 0f, false);
        }

    }

    void Update()
    {
        // Runs every frame, so team_id follows teamText without any explicit call. The placeholder
        // maps to 0, which TeamNextTap treats as no team chosen, and unlisted text leaves team_id
        // unchanged. The strings must match the list labels exactly; for example, "AVENGERS" gives
        // 9.
        if(teamText.text == "SELECT TEAM")
        {
            // ***** TeamID
            playerManager.team_id = 0;
        }
        else if(teamText.text == "X-MEN")
        {
            // ***** TeamID
            playerManager.team_id = 1;
        }
        else if (teamText.text == "WONDER WOMEN")
        {
            // ***** TeamID
            playerManager.team_id = 2;
        }
        else if (teamText.text == "TRANSFORMERS")
        {
            // ***** TeamID
            playerManager.team_id = 3;
        }
        else if (teamText.text == "TERMINATOR")
        {
            // ***** TeamID
            playerManager.team_id = 4;
        }
        else if (teamText.text == "DIVERGENTS")
        {
            // ***** TeamID
            playerManager.team_id = 5;
        }
        else if (teamText.text == "MAZE RUNNERS")
        {
            // ***** TeamID
            playerManager.team_id = 6;
        }
        else if (teamText.text == "MEN OF STEEL")
        {
            // ***** TeamID
            playerManager.team_id = 7;
        }
        else if (teamText.text == "KINGSMEN")
        {
            // ***** TeamID
            playerManager.team_id = 8;
        }
        else if (teamText.text == "AVENGERS")
        {
            // ***** TeamID
            playerManager.team_id = 9;
        }
        else if (teamText.text == "DARK KNIGHT")
        {
            // ***** TeamID
            playerManager.team_id = 10;
        }
    }
}
