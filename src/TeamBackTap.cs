/*
 * Goes back from the team step: slides canvas03 out and canvas02 back in, moves the progress
 * highlight back one dot, and resets the team text, which TeamDropTap turns into team_id 0.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class TeamBackTap : MonoBehaviour
{
    public Transform canvas02;
    public Transform canvas03;

    public Text teamText;

    // Dots Progress
    public Image[] dots;
    public Sprite[] dotSprite;

    public void BackTap()
    {
        // Moving UI
        canvas02.DOLocalMoveX(2.2f, 0.3f, false);
        canvas03.DOLocalMoveX(1100, 0.3f, false);

        // Dots Progress
        dots[1].sprite = dotSprite[0];
        dots[2].sprite = dotSprite[1];

        // Team Select Reset
        teamText.text = "SELECT TEAM";

    }
}
