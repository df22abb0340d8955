/*
 * Over 0.3 s, slides the summary screen out and the step screen back in, undoing
 * SummaryButtonTap's moves; sumUI needs four entries in the order its comments give.
 */
using UnityEngine;
using DG.Tweening;

public class SummaryBack : MonoBehaviour {
    public Transform step04;
    public Transform summary06;

    public RectTransform[] sumUI;

    public void SumGoBack()
    {
        step04.DOLocalMoveX(123, 0.3f, false);
        summary06.DOLocalMoveX(420, 0.3f, false);

        sumUI[0].DOLocalMoveX(800, 0.3f, false);    // Weekly Distance Bonus
        sumUI[1].DOLocalMoveX(1870, 0.3f, false);    // Logo
        sumUI[2].DOLocalMoveX(1870, 0.3f, false);    // Home Share Button
        sumUI[3].DOLocalMoveX(1340, 0.3f, false);    // Star Card
    }
}
