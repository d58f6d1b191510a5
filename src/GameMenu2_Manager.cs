/*
 * Starts the menu scene: it turns on GUI auto-animation, initializes the service and ad
 * singletons, removes manager objects carried over from the practice scenes, and hides the banner.
 */
using UnityEngine;

public class GameMenu2_Manager : MonoBehaviour {
	void Awake()
	{
		
	}
	// Use this for initialization
	void Start () {

        GUIAnimSystemFREE.Instance.m_AutoAnimation = true;

        GameVocav2Service.Instance.init();
        GameAdsManager.Instance.init();

        deleteGameObjext();
        GameAdsManager.Instance.hideBanner();
    }

    /// <summary>
    /// Objects are found by name, so renaming them in a scene stops this cleanup; objects that are
    /// absent are skipped.
    /// </summary>
    void deleteGameObjext()
    {
        GameObject sv = GameObject.Find("SelectVocabCategoryManager");
        if (sv != null)
        {
            Destroy(sv);
        }
        GameObject svE = GameObject.Find("GamePractice1Manager");
        if (svE != null)
        {
            Destroy(svE);
        }
        Debug.Log("GameMenu2_Manager on start and delete game object");
    }

    // Update is called once per frame
    void Update () {
		
	}
}
