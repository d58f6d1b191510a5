/*
 * Fits the orthographic camera on this object to screens narrower than 16:9 when the object
 * starts. updateScreen2 enlarges the orthographic size so the horizontal view never becomes
 * narrower than a 16:9 frame would show.
 */
using UnityEngine;

public class HandlerGameResolution : MonoBehaviour {

	// Use this for initialization
	void Start () {

        handlerScreenResolution();
        updateScreen2();

	}


    private void updateScreen2()
    {

        float screenAspect = (float)Screen.width / (float)Screen.height;
        float targetAspect = 1.777778f;   /// your game resolution can be any.  

        // Example: a 1080x1920 portrait screen gives 0.5625 / 1.777778 ≈ 0.316, so
        // orthographicSize grows about 3.16 times. At 16:9 or wider the ratio is 1 or more and the
        // size is left unchanged.
        float widthRatio = screenAspect / targetAspect;

        Camera cam = GetComponent<Camera>();



        if (widthRatio < 1)

            cam.orthographicSize = cam.orthographicSize / widthRatio;




    }

    private void handlerScreenResolution()
    {

        if (GetComponent<Camera>().aspect  < 1.777778)
        {



        }






    }
	
	// Update is called once per frame
	void Update () {
		
	}


    private void UpdateScreen()
    {



        float desiredRatio = 16f / 9f;

        float currentRatio = (float)Screen.width / (float)Screen.height;


        float scaleheight = currentRatio / desiredRatio;

        Camera cam = GetComponent<Camera>();
        if (scaleheight < 1)
        {

            Rect rect = cam.rect;
            rect.width = 1;
            rect.height = scaleheight;
            rect.x = 0;
            rect.y = (1 - scaleheight) / 2;
            cam.rect = rect;

        }
        else
        {

            float scalewidth = 1 / scaleheight;

            Rect rect = cam.rect;
            rect.width = scalewidth;
            rect.height = 1;
            rect.x = (1 - scalewidth) / 2;
            rect.y = 0;

            cam.rect = rect;




        }

    }
}
