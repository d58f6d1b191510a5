/*
 * Spawns short-lived feedback objects: correct and wrong popups, an explosion and floating text
 * clouds. It also briefly flashes a renderer white. Most of these objects remove themselves after
 * a fixed delay; the text cloud is left for its own script.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PopupManager : Singleton<PopupManager>
{

    [SerializeField]
    GameObject popupCorrect1;

    [SerializeField]
    GameObject popupWrong;

    [SerializeField]
    GameObject popupClound;

    [SerializeField]
    UnityEngine.UI.Text txtClound;

    [SerializeField]
    GameObject popupExplode;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void popCorrect1()
    {
        // The correct popup always appears at the same world position (0, -2.55, 1).
        GameObject temp = Instantiate(popupCorrect1, new Vector3(0,-2.55f,1), Quaternion.identity);

        // The int overload excludes 4, so the animator state is one of "popCorrect1",
        // "popCorrect2" or "popCorrect3".
        int  rd = Random.Range(1, 4);

        temp.GetComponent<Animator>().Play("popCorrect" + rd);

        Destroy(temp, 2.0f);
    }

    public void popWrong()
    {
        GameObject temp = Instantiate(popupWrong);

        Destroy(temp, 2.0f);
    }

    /// <summary>
    /// Loads the cloud prefab from Resources, passes it the text and colour if it has a
    /// TextOnSpotScript, and places it near the position with a random offset. X moves by -1.0 to
    /// 0.5 and y by -0.5 to 1.0; no Destroy is scheduled here.
    /// </summary>
    public void popClound(string TextToShow,Vector3 position, Color textColor)
    {
        var cloudText = Instantiate(Resources.Load("Prefabs/TextOnSpotClound")) as GameObject;
        if (cloudText.GetComponent<TextOnSpotScript>() != null)
        {
            TextOnSpotScript cloudScript = cloudText.GetComponent<TextOnSpotScript>();
            cloudScript.DisplayText = TextToShow;
            cloudScript.tempColor = textColor;
        }

        float x = Random.Range(-0.5f, 1.0f);
        float y = Random.Range(-1.0f, 0.5f);
        cloudText.transform.position = new Vector3(position.x + y, position.y + x, 0f);
    }

    public void popExplode(Vector3 posision)
    {
        GameObject temp = Instantiate(popupExplode, posision, Quaternion.identity);

        Destroy(temp, 1.0f);
    }


    /// <summary>
    /// Swaps in a white copy of the material for 0.05 s, then puts back the original material and
    /// its saved colour.
    /// </summary>
    IEnumerator collideFlash(Renderer mainRenderer)
    {
        Material m = mainRenderer.material;
        Color32 c = mainRenderer.material.color;
        mainRenderer.material = new Material(m); //flash copy of the material
        mainRenderer.material.color = Color.white; //flash color
        yield return new WaitForSeconds(0.05f);
        mainRenderer.material = m;
        mainRenderer.material.color = c;
    }


    public void startFlash(Renderer mainRenderer)
    {
        StartCoroutine(collideFlash(mainRenderer));
    }
}
