/*
 * On tap, slides the step screen out and brings the summary screen and its four sumUI items into
 * place over 0.3 s; SummaryBack moves the same objects back.
 */
using UnityEngine;
using TouchScript.Gestures;
using DG.Tweening;

public class SummaryButtonTap : MonoBehaviour {
    public Transform step04;
    public Transform summary06;

    public RectTransform[] sumUI;

    public RectTransform teamScrollContainer;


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
        step04.DOLocalMoveX(-150, 0.3f, false);
        summary06.DOLocalMoveX(123, 0.3f, false);

        sumUI[0].DOLocalMoveX(-540, 0.3f, false);    // Weekly Distance Bonus
        sumUI[1].DOLocalMoveX(530, 0.3f, false);    // Logo
        sumUI[2].DOLocalMoveX(530, 0.3f, false);    // Home Share Button
        sumUI[3].DOLocalMoveX(0, 0.3f, false);    // Star Card

        // For Scroll Bar
        teamScrollContainer.DOLocalMoveY(-2573, 0f, false);
    }
}
