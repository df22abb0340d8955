/*
 * A tap logs the player out through PlayerManager and returns the UI to its starting layout. The
 * first two canvases and the background slide in over 0.3 seconds, the later two canvases jump to
 * x 1100, and the dots reset.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using TouchScript.Gestures;

public class LogoutTap : MonoBehaviour {
    public PlayerManager playerManager;
   

	public Transform canvas00;
	public Transform canvas01;
	public Transform canvas02;
	public Transform canvas03;
	public Transform bgDesign;

	public Transform step04;

	public UnityEngine.UI.Image[] dots;
	public Sprite[] dotSprite;
    #region Event Handling
    private void OnEnable()
    {
        GetComponent<TapGesture>().Tapped += tappedHandler;
    }

    private void OnDisable()
    {
        GetComponent<TapGesture>().Tapped -= tappedHandler;
    }
    #endregion

    private void tappedHandler(object sender, System.EventArgs e)
    {
        playerManager.LogOut();
        canvas00.DOLocalMoveX(2.2f, .3f);
        canvas01.DOLocalMoveX(2.2f, .3f);
        bgDesign.DOLocalMoveX(123f, .3f);
        canvas02.DOLocalMoveX(1100f, 0f);
        canvas03.DOLocalMoveX(1100f, 0f);

        step04.DOLocalMoveX(420f, .3f);

        // dots needs three entries and dotSprite needs two.
        dots[0].sprite = dotSprite[0];
        dots[1].sprite = dotSprite[1];
        dots[2].sprite = dotSprite[1];

    }
}
