/*
 * Shows the sticker chosen by stickerID on a SpriteRenderer and rechecks it every frame. Id 0
 * clears the sprite, ids 1 to 11 map to stickerSet[id - 1], and any other id leaves the current
 * sprite unchanged. StickerSelectTap writes the id.
 */
using UnityEngine;
using DG.Tweening;

public class StickerSelection : MonoBehaviour
{
    public int stickerID = 0;
    public SpriteRenderer stickerHolder;
    public Sprite[] stickerSet;

    void Update()
    {
        // Because this runs every frame, a new stickerID shows up on the next frame without the
        // writer calling anything here.
        if (stickerID == 0)
        {
            stickerHolder.sprite = null;
        }
        else if (stickerID == 1)
        {
            stickerHolder.sprite = stickerSet[0];
        }
        else if (stickerID == 2)
        {
            stickerHolder.sprite = stickerSet[1];
        }
        else if (stickerID == 3)
        {
            // For example, stickerID 3 lands here and shows stickerSet[2]; stickerSet needs at
            // least 11 entries so every id up to 11 can be shown.
            stickerHolder.sprite = stickerSet[2];
        }
        else if (stickerID == 4)
        {
            stickerHolder.sprite = stickerSet[3];
        }
        else if (stickerID == 5)
        {
            stickerHolder.sprite = stickerSet[4];
        }
        else if (stickerID == 6)
        {
            stickerHolder.sprite = stickerSet[5];
        }
        else if (stickerID == 7)
        {
            stickerHolder.sprite = stickerSet[6];
        }
        else if (stickerID == 8)
        {
            stickerHolder.sprite = stickerSet[7];
        }
        else if (stickerID == 9)
        {
            stickerHolder.sprite = stickerSet[8];
        }
        else if (stickerID == 10)
        {
            stickerHolder.sprite = stickerSet[9];
        }
        else if (stickerID == 11)
        {
            stickerHolder.sprite = stickerSet[10];
        }
    }
}
