/*
 * Tracks whether the device position is changing. Start waits up to 20 seconds for location
 * services, keeps a first fix as the previous reading and begins AutoFlag. Update restarts the
 * service each frame and sets moving when latitude or longitude differ from the last frame, while
 * AutoFlag clears moving every second.
 */
using UnityEngine;
using System.Collections;

public class GPSManager : MonoBehaviour {
	
	public TextMesh diffText;
	public TextMesh gpsText;
	public float lati;
	public float longi;
	public float prevLati;
	public float prevLongi;
	public float diff;
	public bool moving;

	IEnumerator Start() {
		if (!Input.location.isEnabledByUser)
			yield break;
		
		Input.location.Start(0.5f, 0.5f);
		
		// Counts down once per second; leaving the loop with it at 0 means initialisation did not
		// finish within 20 polls.
		int maxWait = 20;
		while (Input.location.status == LocationServiceStatus.Initializing && maxWait > 0) {
			yield return new WaitForSeconds(1);
			maxWait--;
		}
		
		if (maxWait < 1) {
			print("Timed out");
			yield break;
		}
		
		if (Input.location.status == LocationServiceStatus.Failed) {
			print("Unable to determine device location");
			yield break;
		} else {
			print("Location: " + Input.location.lastData.latitude + " " + Input.location.lastData.longitude + " " + Input.location.lastData.altitude + " " + Input.location.lastData.horizontalAccuracy + " " + Input.location.lastData.timestamp);

            prevLati = Input.location.lastData.latitude;
            prevLongi = Input.location.lastData.longitude;

            Input.location.Stop();
			StartCoroutine (AutoFlag ());
		}
	}
    void Update()
    {
        Input.location.Start(0.5f,0.5f);

        lati = Input.location.lastData.latitude;
        longi = Input.location.lastData.longitude;
        // Sum of the absolute changes in degrees: going from 10.0,20.0 to 10.0001,20.0 gives about
        // 0.0001, and any nonzero value counts as movement.
        diff = Mathf.Abs(lati - prevLati) + Mathf.Abs(longi - prevLongi);
        prevLati = lati;
        prevLongi = longi;
        if (diff > 0)
        {
            diffText.text = "got!";
            moving = true;
        }
        else
        {
            diffText.text = "no!";
        }
        gpsText.text = Input.location.lastData.latitude.ToString("R") + " | " + Input.location.lastData.longitude.ToString("R");
    }
    IEnumerator AutoFlag()
    {
        yield return new WaitForSeconds(1f);
        moving = false;
        // Starts a fresh copy of itself each second instead of looping inside one coroutine.
        StartCoroutine(AutoFlag());
    }
}
