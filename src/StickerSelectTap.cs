/*
 * Sets the shared sticker id from this button's label text and instantly resets the sticker
 * holder's position, rotation and scale to fixed values; int.Parse throws if the label isn't a
 * whole number.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class StickerSelectTap : MonoBehaviour {
    public StickerSelection stickerSelection;
    public Text stickerTxt;

    public Transform stickerHolder;

    public void SelectSticker()
    {
        // ***** Get Sticker ID
        stickerSelection.stickerID = int.Parse(stickerTxt.text);


        // Sticker Holder Reset
        stickerHolder.DOLocalMove(new Vector3(0f, 0f, -30f), 0f, false);
        stickerHolder.DOLocalRotate(new Vector3(0f, 0f, 0f), 0f, RotateMode.Fast);
        stickerHolder.DOScale(new Vector3(50f, 50f, 50f), 0f);
    }
}
