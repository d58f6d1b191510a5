/*
 * Plays a two-step tween on target when the mouse is pressed, and spawns animated score popups.
 * The isClick flag makes one press build one sequence: it is set on the first held frame and
 * cleared only on button release, so holding the button does not start a new sequence every frame.
 */
using GUIAnimatorFREE.Demo;
using DG.Tweening;
using UnityEngine;

public class SequenceGUIAnimation : Singleton<SequenceGUIAnimation> {
    public Transform target;
    [SerializeField] private GUIAnimFREE anim;
    [SerializeField] private GameObject parent;

    private bool isClick;
    // Use this for initialization
    void Start () {
        GUIAnimSystemFREE.Instance.m_AutoAnimation = false;
    }

	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButton(0) && !isClick)
        {
            isClick = true;
         var seq = DOTween.Sequence();
    var tw1 = target.DOMoveY(1, 1).SetEase(Ease.OutBounce).SetDelay(0);
        var tw2 = target.DOMove(new Vector3(0,0, 0), 1).SetEase(Ease.InOutBack).SetDelay(1);

seq.Append(tw1);
seq.Append(tw2);

seq.SetLoops(1);
        }
        if (Input.GetMouseButtonUp(0))
        {
            isClick = false;
        }
    }

    public void moveToPosition()
    {
        
    }


    public void PopScoreText(Vector3 position)
    {
        // The incoming point is a screen position. After conversion it becomes the move-in start,
        // applied as a local position before the popup is parented without keeping its world
        // position.
        Vector3 pos = Camera.main.ScreenToWorldPoint(position);
        // instantiate a new animation GameObject
        GUIAnimFREE guiAnim = (GUIAnimFREE)Instantiate(anim, new Vector3(0, 158, 0), Quaternion.identity);

        guiAnim.m_MoveIn.MoveFrom = GUIAnimFREE.ePosMove.LocalPosition;
        guiAnim.m_MoveIn.Position = pos;
        guiAnim.m_MoveIn.Time = 4f;
        guiAnim.m_MoveIn.Enable = true;

  
        guiAnim.MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
        guiAnim.transform.SetParent(parent.transform, false);
        
    }
}
