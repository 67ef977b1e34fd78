/*
 * Shares images on Android through the system send dialog. Either ShareScreenshot overload starts
 * a coroutine that waits for the end of the frame and resolves a file under the persistent data
 * path. The texture overload first writes the texture there as a PNG. OpenAndShare then builds and
 * launches a send Intent for that file. The shared isProcessing flag drops new requests while one
 * is running, and in the editor no Intent is sent. CombineTexture is a separate helper.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

public class ShareManager : MonoBehaviour
{
	static ShareManager _instance;
	/// <summary>
	/// Reuses a ShareManager already in the scene, or creates a host object for one, and keeps that
	/// object alive across scene loads.
	/// </summary>
	public static ShareManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(ShareManager)) as ShareManager;
				if (_instance == null)
				{
					_instance = new GameObject("ShareManager").AddComponent<ShareManager>();
				}

				DontDestroyOnLoad(_instance.gameObject);
			}

			return _instance;
		}
	}

	/// <summary>
	/// Set by either coroutine for its whole run; while it is true, ShareScreenshot calls are
	/// ignored, not queued.
	/// </summary>
	bool isProcessing = false;

	public void ShareScreenshot(Texture2D targetTexture)
	{
		if (!isProcessing)
		{
			StartCoroutine(CaptureScreenshot(targetTexture));
		}
	}

	public void ShareScreenshot(string path)
	{
		if (!isProcessing)
		{
			StartCoroutine(CaptureScreenshot(path));
		}
	}

	/// <summary>
	/// Copies the background into a new texture, draws the logo on it and returns it; the background
	/// itself is left as it was.
	/// </summary>
	public Texture2D CombineTexture(Texture2D background, Texture2D logo)
	{
		int logoWidth = logo.width;
		int logoHeight = logo.height;
		int bgWidth = background.width;
		int bgHeight = background.height;
		// The logo fills the columns from x and the rows below bgHeight - y, the bottom-right
		// corner; e.g. 1080x1920 background with a 200x100 logo gives x=880, y=1820.
		int x = bgWidth - logoWidth;
		int y = bgHeight - logoHeight;

		Texture2D combinedTexture = new Texture2D(bgWidth, bgHeight);
		for (int row = 0; row < bgHeight; row++)
		{
			for (int column = 0; column < bgWidth; column++)
			{
				Color color = background.GetPixel(column, row);
				combinedTexture.SetPixel(column, row, color);
				// Since bgHeight - y equals logoHeight, the logo is read at its own row index with
				// no vertical offset, replacing the background pixel set just above.
				if (column >= x && row < bgHeight - y)
				{
					combinedTexture.SetPixel(column, row, logo.GetPixel(column - x, row));

				}
			}
		}
		combinedTexture.Apply();
		return combinedTexture;
	}

	IEnumerator CaptureScreenshot(Texture2D targetTexture)
	{
		isProcessing = true;
		// Lets this frame's rendering finish before the texture is applied and read.
		yield return new WaitForEndOfFrame();

		targetTexture.Apply();
		byte[] dataToSave = targetTexture.EncodeToPNG();
		// Fixed name, so each share overwrites the previous picture.
		string destination = Path.Combine(Application.persistentDataPath, "SharePicture.png");

		File.WriteAllBytes(destination, dataToSave);

		if (!Application.isEditor)
		{
			OpenAndShare(destination);
		}

		isProcessing = false;
	}

	IEnumerator CaptureScreenshot(string path)
	{
		isProcessing = true;
		yield return new WaitForEndOfFrame();

		if (!Application.isEditor)
		{
			// Nothing is written on this path, so the file must already be under
			// persistentDataPath or the Intent carries no image.
			OpenAndShare(Path.Combine(Application.persistentDataPath, path));
		}

		isProcessing = false;
	}

	void OpenAndShare(string destination)
	{
		if (!Application.isEditor)
		{
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
			intentObject.Call<AndroidJavaObject>("setType", "image/*");
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "Media Sharing ");
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TITLE"), "Media Sharing ");
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "Media Sharing Android Demo");

			AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
			AndroidJavaClass fileClass = new AndroidJavaClass("java.io.File");
			AndroidJavaObject fileObject = new AndroidJavaObject("java.io.File", destination);
			AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("fromFile", fileObject);
			bool fileExist = fileObject.Call<bool>("exists");
			Debug.Log("File exist : " + fileExist);
			// Without the file, the Intent is still sent with only the text extras.
			if (fileExist)
			{
				intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
			}

			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			currentActivity.Call("startActivity", intentObject);
		}
	}
}
