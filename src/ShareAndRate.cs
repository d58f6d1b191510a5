/*
 * Shares a fixed promotional text through the Android share sheet and opens the store page for
 * rating. Right after each action starts, it reports an achievement as complete. Both reports pass
 * 100 percent and ignore the success result.
 */
using UnityEngine;
using System.Collections;

public class ShareAndRate : MonoBehaviour
{
    
    static System.Action<bool> br;
	#region Android Contents Sharing

	string subject = "เกมความรู้ ทายศัพท์อังกฤษ";

	string body = "เกมความรู้ ทายศัพท์อังกฤษ เกมสำหรับคนชอบภาษาอังกฤษ เรียนรู้ทบทวนคำศัพท์ภาษาอังกฤษในรูปแบบเกม ดาวน์โหลดได้ ฟรี! https://play.google.com/store/apps/details?id=com.example.vocabgame";

	public void OnAndroidTextSharingClick()
	{
		StartCoroutine(ShareAndroidText ());
	}

	IEnumerator ShareAndroidText()
	{
		yield return new WaitForEndOfFrame ();

		// Builds an ACTION_SEND intent of type text/plain that carries subject and body as
		// EXTRA_SUBJECT and EXTRA_TEXT. The Intent class supplies the constant names and a fresh
		// Intent object holds the data.
		AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");

		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject>("setType", "text/plain");

		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);

		// The chooser is started from the current Unity activity, which is read as a static field
		// on the player class.
		AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");

		AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject> ("createChooser", intentObject, "Share Via");
		currentActivity.Call ("startActivity", jChooser);
        Social.ReportProgress("ACHIEVEMENT_SHARE_ID", 100.0f, (bool success) =>
        {
        });
    }

	#endregion


	#region IOS Contents Sharing

	public void OniOSTextSharingClick()
	{
	}

	#endregion

	#region Rate us

	public void RateUs()
	{
		Application.OpenURL ("market://details?id=com.example.vocabgame");
		
        Social.ReportProgress("ACHIEVEMENT_RATE_ID", 100.0f, (bool success) =>
    {
    });
	}

	#endregion
}
