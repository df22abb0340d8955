/*
 * Shows a rear camera feed in a RawImage and takes snapshot photos. Start chooses the camera;
 * every other method uses backCam, so Start must have found a rear device first. PauseCam freezes
 * the feed, shows a frozen copy and fades a flash image in. ResumeCam then fades the flash out,
 * calls ScreenshotManager.SaveScreenshot and restores the live feed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PhoneCamera : MonoBehaviour
{
    private bool camAvailable;
    private WebCamTexture backCam;
    private WebCamDevice[] devices;
    private Texture defaultBackground;
    public RawImage background;
    public AspectRatioFitter fit;

    public GameObject captureTextureGO;
    public RawImage captureTexture;

    public GameObject captureFlashGO;
    public Image captureFlash;

    public void Start()
    {
        defaultBackground = background.texture;

        devices = WebCamTexture.devices;

        if (devices.Length == 0)
        {
            Debug.Log("No camera detected");
            camAvailable = false;
        }

        // If several devices qualify, backCam ends up on the last non-front-facing one; if there
        // are none, it stays null.
        for (int i = 0; i < devices.Length; i++)
        {
            if (!devices[i].isFrontFacing)
            {
                // The screen size is requested as the capture resolution, and the device may use
                // the closest size it supports.
                backCam = new WebCamTexture(devices[i].name, Screen.width, Screen.height);
            }
        }
    }

    public void OpenBackCam()
    {
        backCam.Play();
        background.texture = backCam;
    }

    public void SwitchCam()
    {
        backCam.Stop();

        // Toggles between the first two devices: from devices[0], with a second one present, it
        // switches to devices[1]; in every other case it goes to devices[0].
        backCam.deviceName = backCam.deviceName == devices[0].name && devices.Length > 1 ? devices[1].name : devices[0].name;

        backCam.Play();
    }

    public void OffCam()
    {
        backCam.Stop();
    }

    public void PauseCam()
    {
        backCam.Pause();

        // Get Capture Picture
        captureTexture.texture = backCam;
        captureTextureGO.SetActive(true);

        // Capture Flash Visual
        captureFlashGO.SetActive(true);
        captureFlash.DOFade(1f, 0.2f);

        StartCoroutine(ResumeCam());
    }

    IEnumerator ResumeCam()
    {
        // Timeline after PauseCam: the flash is fully in at 0.2 s, faded out by 0.4 s and then
        // hidden. The save call runs 0.1 s later, after the flash object is inactive. The overlay
        // is cleared and the feed resumes 0.2 s after that.
        yield return new WaitForSeconds(0.2f);
        captureFlash.DOFade(0f, 0.2f);

        yield return new WaitForSeconds(0.2f);
        captureFlashGO.SetActive(false);

        // Screenshot Management
        yield return new WaitForSeconds(0.1f);
        ScreenshotManager.SaveScreenshot("SOS Photo", "Example season of smiles", "jpeg");

        yield return new WaitForSeconds(0.2f);
        captureTextureGO.SetActive(false);
        captureTexture.texture = defaultBackground;
        backCam.Play();
    }

    public void Update()
    {

    }

}
