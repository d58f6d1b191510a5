/*
 * Connects the game to ad code on the Android side. The current activity is fetched once through
 * the UnityPlayer class and kept, and each public method names a Java method on it with string
 * arguments. Every public entry point first calls initJava, so the activity is looked up the first
 * time any of them runs. A failed lookup leaves it null, so the next call tries again.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class GameAdsManager : Singleton<GameAdsManager> {

    /// <summary>
    /// Holds the current activity; it stays null until initJava succeeds, and every Java call goes
    /// through it.
    /// </summary>
    private AndroidJavaObject jo = null;

	// Use this for initialization
	void Start () {
        initJava();
	}

    public void initJava()
    {
        if (jo == null)
        {

            try
            {
                string className = "com.unity3d.player.UnityPlayer";
                AndroidJavaClass jc = new AndroidJavaClass(className);

                jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                // This test call runs only right after a successful lookup, so it reaches the
                // activity once for each successful initialization.
                callJavaMethod("onTestCallJava", new string[] { "Hello World From Unity" });
            }
            catch (Exception e)
            {
                Debug.Log("er = " + e);
            }


        }

    }

    // Update is called once per frame
    void Update () {
		

	}

    public void setupAds()
    {
        initJava();

        // The seven ad settings are sent in this order as seven separate arguments, and then the
        // banner is hidden.
        callJavaMethod("setupAds", new string[] { GameVocav2Service.Instance.AM.Am_status ,GameVocav2Service.Instance.AM.Am_banner_id, GameVocav2Service.Instance.AM.Am_fullscreen_id, GameVocav2Service.Instance.AM.Am_analytic_id, GameVocav2Service.Instance.AM.Am_fban_banner, GameVocav2Service.Instance.AM.Am_fban_fullScreen, GameVocav2Service.Instance.AM.Am_mod});

        hideBanner();
    }

    public void hideBanner()
    {
        initJava();

        callJavaMethod("onHideBanner", new string[] { GameVocav2Service.Instance.AM.Am_appname });
    }
    public void showBanner()
    {
        initJava();

        callJavaMethod("onShowBanner", new string[] { GameVocav2Service.Instance.AM.Am_appname });
    }
    public void showFullScreen()
    {
        initJava();

        callJavaMethod("onShowFullScreen", new string[] { GameVocav2Service.Instance.AM.Am_appname });
    }
    public void showFullScreenMod()
    {
        initJava();
        callJavaMethod("onshowModFullScreenAds", new string[] { GameVocav2Service.Instance.AM.Am_appname });
    }
    /// <summary>
    /// A string[] converts to object[], so the array's elements reach Java as separate arguments
    /// rather than as one array. Any exception, including one from a null jo, is logged and
    /// swallowed.
    /// </summary>
    public void callJavaMethod(string methodName, string[] p)
    {
        try
        {
            jo.Call(methodName, p);
        }catch(Exception e)
        {
            Debug.Log("err call method = "+e);
        }
    }
    public void init()
    {
    }
}
