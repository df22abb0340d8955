// Stand-in for the ScreenshotManager asset, not the asset itself: it saves the screenshot where the phone's photo
// album would have it, as "<fileName> <timestamp>.<fileType>" in the folder albumName under
// Application.persistentDataPath. There is no renderer here, so the file is a blank placeholder.
using System;
using System.IO;
using UnityEngine;

public static class ScreenshotManager
{
	public static void SaveScreenshot(string fileName, string albumName, string fileType)
	{
		string folder = Path.Combine(Application.persistentDataPath, albumName);
		Directory.CreateDirectory(folder);
		string path = Path.Combine(folder, fileName + " " + DateTime.Now.ToString("yyyy-MM-dd HH.mm.ss") + "." + fileType);
		File.WriteAllBytes(path, Array.Empty<byte>());
		Debug.Log("Screenshot saved to " + path);
	}
}
