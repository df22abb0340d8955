/*
 * Runs the name-entry step of a multi-step form. NextTap copies the typed name into PlayerManager,
 * slides canvas01 out and canvas02 in, and advances the progress dots. If the field is empty, it
 * shakes the field and briefly disables the button instead. Update lifts the background and the
 * first two canvases while the input field has focus and lowers them when it loses focus.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class NameNextTap : MonoBehaviour
{
    public PlayerManager playerManager;
    public InputField nameInput;

    // UI Moving
    public RectTransform nameInputRect;
    public Button nameNextTapBtn;
    public Transform bgDesign;
    public Transform canvas00;
    public Transform canvas01;
    public Transform canvas02;

    // Dots Progress
    public Image[] dots;
    public Sprite[] dotSprite;

    public void NextTap()
    {
        if(nameInput.text == string.Empty)
        {
            Debug.Log("ERROR: Input Name Empty!");

            playerManager.name = nameInput.text;

            nameInputRect.DOPunchAnchorPos(new Vector2(10f, 0f), 0.5f, 10, 1f, false);
            // The button stays disabled until OnInteractable re-enables it 0.5 s later, which
            // matches the length of the punch.
            nameNextTapBtn.interactable = false;
            StartCoroutine(OnInteractable());
        }
        else
        {
            // Get username
            playerManager.name = nameInput.text;

            // Moving UI
            canvas01.DOLocalMoveX(-1100, 0.3f, false);
            canvas02.DOLocalMoveX(2.2f, 0.3f, false);

            // Dots Progress
            dots[0].sprite = dotSprite[1];
            dots[1].sprite = dotSprite[0];
        }

    }

    // Wait button to be interactable 0.5s later
    // for Debug error only
    IEnumerator OnInteractable()
    {
        yield return new WaitForSeconds(0.5f);
        nameNextTapBtn.interactable = true;
    }

    void Update()
    {
        // Because this check runs every frame, the panels follow focus changes on their own,
        // without any event wiring.
        if (nameInput.isFocused == true)
        {
            bgDesign.DOLocalMoveY(425, 0.5f, false);

            canvas00.DOLocalMoveY(616, 0.5f, false);
            canvas01.DOLocalMoveY(616, 0.5f, false);
        }
        else
        {
            bgDesign.DOLocalMoveY(284, 0.5f, false);

            canvas00.DOLocalMoveY(-4.4f, 0.5f, false);
            canvas01.DOLocalMoveY(-4.4f, 0.5f, false);
        }
    }
}
