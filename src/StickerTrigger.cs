/*
 * Switches between two layouts on alternating calls. Odd counts hide the sticker picker and move
 * the camera filter to 270° and y -620. Even counts show the picker, snap it to x 1356 and return
 * the filter to 90° and y -375, all over 0.2 s.
 */
using UnityEngine;
using DG.Tweening;

public class StickerTrigger : MonoBehaviour {
    public int counter;
    public GameObject stickerSelection;
    public Transform cameraFilter;
    public Transform stickerSelectionTran;

    public void StickerTriggerTap()
    {
        counter++;

        if (counter % 2 == 1)
        {
            stickerSelection.SetActive(false);
            cameraFilter.DOLocalRotate(new Vector3(0f, 0f, 270f), 0.2f, RotateMode.Fast);
            cameraFilter.DOLocalMoveY(-620, 0.2f, false);
        }
        else
        {
            stickerSelection.SetActive(true);
            cameraFilter.DOLocalRotate(new Vector3(0f, 0f, 90f), 0.2f, RotateMode.Fast);
            stickerSelectionTran.DOLocalMoveX(1356, 0f, false);
            cameraFilter.DOLocalMoveY(-375, 0.2f, false);
        }
    }
}
