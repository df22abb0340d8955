/*
 * Passes a capture request to PhoneCamera by pausing its camera.
 */
using UnityEngine;
using DG.Tweening;

public class CameraCapture : MonoBehaviour {
	public PhoneCamera phoneCam;
	public void Capture()
	{	
		phoneCam.PauseCam ();
	}
}
