/*
 * Shares the run's score. It builds a message from ScoreManager.score, requests a screenshot, and
 * sends an Android ACTION_SEND intent carrying the text and the image file through a system
 * chooser. Every step after the screenshot calls Android Java classes through the Unity bridge.
 */
using UnityEngine;

public class Tweet : MonoBehaviour {
	
	
	public void tweetScore () {
		FlurryAndroid.logEvent ("Share");
		string message = ( "I survived " + ScoreManager.score + "m!" + " " + "SURVIVAL EXPRESS: market://details?id=com.example.game" + " " + "@ExampleStudio" + " " + "#GooglePlay" + " " + "#gamedev" + " " + "#indiedev" + " " + "#omg" + " " + "#epic");
		PlaySound.PlayOnce (GameObject.FindGameObjectWithTag ("Sounds").transform.GetComponents<AudioSource> () [0]);
		
		string fileName = "SurvivalExpress.png";
		// On mobile a relative file name is saved under persistentDataPath, which is why the path
		// below joins the two; the print logs whether the file exists yet.
		Application.CaptureScreenshot (fileName);
		string path = System.IO.Path.Combine(Application.persistentDataPath, fileName);
		print ( System.IO.File.Exists( path ) + ": " + path );
		
		AndroidJavaClass clsIntent = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject objIntent = new AndroidJavaObject("android.content.Intent");
		
		objIntent.Call<AndroidJavaObject>("setAction", clsIntent.GetStatic<string>("ACTION_SEND"));
		
		AndroidJavaClass uriClass = new AndroidJavaClass ("android.net.Uri");
		// The file path is turned into a file URI because the EXTRA_STREAM extra expects a Uri.
		AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse","file://" + path);
		
		objIntent.Call<AndroidJavaObject>("putExtra", clsIntent.GetStatic<string>("EXTRA_TEXT"), message);
		objIntent.Call<AndroidJavaObject>("putExtra", clsIntent.GetStatic<string>("EXTRA_STREAM"), uriObject);
		// A wildcard MIME type lets any app that accepts sends appear in the chooser.
		objIntent.Call<AndroidJavaObject>("setType", "*/*");
		
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		// createChooser wraps the intent so the user picks the target app, under the title SHARE!.
		AndroidJavaObject chooser = clsIntent.CallStatic<AndroidJavaObject>("createChooser", objIntent, "SHARE!");
		
		currentActivity.Call("startActivity", chooser);
	}
}
