/*
 * Shows a floating score text: a clone of the animated text is created at endPoint under the
 * panel, moves in from startPoint, and is destroyed after 1.2 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupTextScoreAnim : Singleton<PopupTextScoreAnim> {
    [SerializeField]
    private GUIAnimFREE animTxtScoreSpacial;
    [SerializeField]
    private Text txtScoreSpacial;
    [SerializeField]
    private GameObject panelTxtScoreSpacial;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void PopScoreText(Vector3 startPoint, Vector3 endPoint, string text)
    {
        txtScoreSpacial.text = text;

        GUIAnimFREE txtBlast = Instantiate(animTxtScoreSpacial, endPoint,
                    Quaternion.identity);

        // False keeps local values, so endPoint becomes the clone's local position and the end of
        // its move.
        txtBlast.gameObject.transform.SetParent(panelTxtScoreSpacial.transform, false);

        txtBlast.m_MoveIn.MoveFrom = GUIAnimFREE.ePosMove.LocalPosition;
        txtBlast.m_MoveIn.Position = startPoint;
        txtBlast.m_MoveIn.Enable = true;
        txtBlast.MoveIn(GUIAnimSystemFREE.eGUIMove.All);

        Destroy(txtBlast.gameObject, 1.2f);
    }
}
