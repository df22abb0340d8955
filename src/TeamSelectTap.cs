/*
 * Picks a team from the list: copies the item's label into TeamDropTap's text, which TeamDropTap
 * maps to a team id, then closes the list and restores the surrounding controls.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class TeamSelectTap : MonoBehaviour
{
    public TeamDropTap teamDropTap;

    public GameObject teamList;

    public GameObject teamNextBtn;
    public GameObject teamBackBtn;
    public GameObject teamInstrucTxt;

    public Text teamSelectText;
    public RectTransform itemContainer;

    public Button teamNextTapBtn;

    public void SelectTap()
    {
        // Incrementing the counter keeps TeamDropTap's odd/even state matched to the closed list,
        // so the next drop tap opens it again.
        teamDropTap.teamCounter++;

        teamList.SetActive(false);

        teamNextBtn.SetActive(true);
        teamBackBtn.SetActive(true);
        teamInstrucTxt.SetActive(true);

        teamDropTap.teamText.text = teamSelectText.text;
        teamNextTapBtn.interactable = true;

        itemContainer.DOLocalMoveY(-509.5373f, 0f, false);
    }
}
