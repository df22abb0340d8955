/*
 * Slides the camera view, its caption, its flash and eight UI rects to fixed x positions over 0.3
 * seconds when this object's TapGesture fires. It then resets the sticker holder and container and
 * opens the back camera through PhoneCamera.
 */
using UnityEngine;
using TouchScript.Gestures;
using DG.Tweening;
using UnityEngine.UI;

public class CameraButtonTap : MonoBehaviour {

	public PhoneCamera phoneCamera;
	public Transform camRT;
	public Transform camCapText;
	public Transform camFlash;
	/// <summary>
	/// Indexed 0 through 7 in tappedHandler, so it needs at least eight entries.
	/// </summary>
	public RectTransform[] camUI;

	public Transform step04;
	public Transform stickerHolder;
	public Transform stickerContainer;
	public StickerTrigger stickerTrigger;

	private void OnEnable ()
	{
		GetComponent<TapGesture>().Tapped += tappedHandler;
	}
	
	private void OnDisable ()
	{
		GetComponent<TapGesture>().Tapped -= tappedHandler;
	}

	public void tappedHandler(object sender, System.EventArgs e)
	{
		camRT.DOLocalMoveX (0f, .3f);
		camCapText.DOLocalMoveX (0f, .3f);
		camFlash.DOLocalMoveX (0f, .3f);
		camUI [0].DOLocalMoveX (-540f, .3f);
		camUI [1].DOLocalMoveX (0, .3f);
		camUI [2].DOLocalMoveX (0, .3f);
		camUI [3].DOLocalMoveX (480, .3f);
		camUI [4].DOLocalMoveX (530, .3f);
		camUI [5].DOLocalMoveX (530, .3f);
		camUI [6].DOLocalMoveX (530, .3f);
		camUI [7].DOLocalMoveX (0, .3f);

		step04.DOLocalMoveX (420f, .3f);
		stickerHolder.DOLocalMoveX(0f, .3f);
		// Zero-duration tweens set rotation and scale at once instead of animating them.
		stickerHolder.DOLocalRotate (new Vector3 (0f, 0f, 0f), 0f);
        stickerHolder.DOScale(new Vector3(50f, 50f, 50f), 0f);
        stickerContainer.DOLocalMoveX(1529f, 0f);
        phoneCamera.OpenBackCam();

    }

}
