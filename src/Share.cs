/*
 * Shares the current score with a screenshot on Android. ShareScore builds the localized text, a
 * coroutine captures the screen to a PNG in persistent storage, and a send intent then offers that
 * file, the text and a subject through the system chooser. The text and file path pass between
 * these steps through fields, so ShareScore must run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Share : MonoBehaviour {
	public static Share instance;


	GameController gameController;
	int score;
	string textForSharing = string.Empty;
	string subjectTitle = "New Season!";

	byte[] imgBytes;
	uint imgLength;
	string destination;

	void Awake () {
		instance = this;
		gameController = GameObject.FindObjectOfType <GameController>();
	}

	void Start () {
	}

	public void ShareScore () {
		score = gameController.GetScore ();
		textForSharing = string.Format (I2.Loc.LocalizationManager.GetTermTranslation ("SHARE TEXT"), score);
		StartCoroutine (takeScreenshot ());
	}

	IEnumerator takeScreenshot () {
		// Reading pixels is only valid once the frame has been rendered, so the capture waits for
		// the end of the frame.
		yield return new WaitForEndOfFrame ();

		Texture2D screenshot = new Texture2D (Screen.width, Screen.height);
		screenshot.ReadPixels (new Rect (0, 0, Screen.width, Screen.height), 0, 0);
		screenshot.Apply ();

		imgBytes = screenshot.EncodeToPNG ();
		Destroy (screenshot);
		imgLength = (uint)imgBytes.Length;
		// The name comes from the local time to the second, so two shares within the same second
		// write the same file.
		destination = Path.Combine (Application.persistentDataPath, DateTime.Now.ToString ("yyyy-MM-dd-HHmmss") + ".png");
		File.WriteAllBytes (destination, imgBytes);
		Debug.Log ("Saved screenshot");
		print (destination);

		ShareScreenshot ();
		UnityAnalyticsEvents.GetInstance ().SendShareEvent ();
	}

    void ShareScreenshot () {
		// In the editor the PNG is still saved, but no intent is sent.
		if (!Application.isEditor) {
			AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
			intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));

			AndroidJavaClass uriClass = new AndroidJavaClass ("android.net.Uri");
			AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject> ("parse", "file://" + destination);
			intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_STREAM"), uriObject);
			intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), textForSharing);
			intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), subjectTitle);
			intentObject.Call<AndroidJavaObject> ("setType", "image/png");

			AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");

			// The chooser lets the user pick the receiving app; the given string is its title.
			AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject> ("createChooser", intentObject, "HUT HUT HUT!");
			currentActivity.Call ("startActivity", jChooser);
		}
    }

    public static Share GetInstance () {
		return instance;
	}
}
