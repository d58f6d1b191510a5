/*
 * Moves the question text and the four choice buttons in or out through their GUIAnimFREE
 * animations; the buttons always move as one group.
 */
using UnityEngine;

public class Game3AnimationHandler : Singleton<Game3AnimationHandler> {

    [SerializeField]
    private GUIAnimFREE txtQuestionl;
    [SerializeField]
    private GUIAnimFREE bt1;
    [SerializeField]
    private GUIAnimFREE bt2;
    [SerializeField]
    private GUIAnimFREE bt3;
    [SerializeField]
    private GUIAnimFREE bt4;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void animationTxtQuestion(bool isMoveIn)
    {
        animationObject(isMoveIn, txtQuestionl);
    }

    public void animationButtonChoice(bool isMoveIn)
    {
        animationObject(isMoveIn, bt1);
        animationObject(isMoveIn, bt2);
        animationObject(isMoveIn, bt3);
        animationObject(isMoveIn, bt4);
    }

    /// <summary>
    /// True plays the move-in animation and false the move-out, both on the object itself.
    /// </summary>
    public void animationObject(bool isMoveIn, GUIAnimFREE obj)
    {
        if (isMoveIn)
        {
            obj.MoveIn(GUIAnimSystemFREE.eGUIMove.Self);
        }
        else
        {
            obj.MoveOut(GUIAnimSystemFREE.eGUIMove.Self);
        }
    }
}
