/*
 * Each Switch call flips the camera view and caption between two fixed rotations and tells
 * PhoneCamera to switch cameras.
 */
using UnityEngine;
using DG.Tweening;

public class CameraSwitch : MonoBehaviour {
	public PhoneCamera phoneCamera;
	public RectTransform camRT;
	public RectTransform camCapText;

	private int counter; 

	public void Switch()
	{
		counter++;
		// Odd counts use the 180-degree y flip, starting with the first call.
		if (counter % 2 == 1) {
			camRT.DOLocalRotate(new Vector3(0f,180f,90f),0f);
			camCapText.DOLocalRotate(new Vector3(0f,180f,90f),0f);

		} else {
			camRT.DOLocalRotate(new Vector3(0f,0f,-90f),0f);
			camCapText.DOLocalRotate(new Vector3(0f,0f,-90f),0f);
		}

		phoneCamera.SwitchCam ();
	}

}
