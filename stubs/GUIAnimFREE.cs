// Stand-in for the GUI Animator FREE plug-in (GUIAnimFREE, GUIAnimSystemFREE), written from the
// game's calls. A move-in with m_MoveIn enabled really runs from m_MoveIn.Position to the element's
// place over m_MoveIn.Time and then sets Done; a moved-out element counts as off screen.
using System;
using System.Collections;
using UnityEngine;

public class GUIAnimSystemFREE
{
    public enum eGUIMove { Self, Children, SelfAndChildren, All, SelfAlignToBottom }

    public static GUIAnimSystemFREE Instance { get; } = new GUIAnimSystemFREE();

    public bool m_AutoAnimation;
}

public class GUIAnimFREE : MonoBehaviour
{
    public enum ePosMove { LocalPosition }
    public enum eEaseType { linear, easeOutQuad, easeOutBack, easeInOutCirc, easeInOutQuint }

    [Serializable]
    public class cMoveIn
    {
        public bool Enable;
        public ePosMove MoveFrom;
        public Vector3 Position;
        public float Time = 1f;
        public eEaseType EaseType;
        public bool Done;
    }

    public cMoveIn m_MoveIn = new cMoveIn();

    [NonSerialized] internal bool movedOut;
    [NonSerialized] Vector3? home;
    [NonSerialized] Coroutine moving;

    public void MoveIn(GUIAnimSystemFREE.eGUIMove move = GUIAnimSystemFREE.eGUIMove.SelfAndChildren)
    {
        movedOut = false;
        if (home == null) home = transform.localPosition;
        m_MoveIn.Done = !m_MoveIn.Enable || !gameObject.activeInHierarchy;
        if (!m_MoveIn.Done) moving = StartCoroutine(run());
    }

    public void MoveOut(GUIAnimSystemFREE.eGUIMove move = GUIAnimSystemFREE.eGUIMove.SelfAndChildren)
    {
        movedOut = true;
        if (moving != null) moving.done = true;
    }

    IEnumerator run()
    {
        Vector3 from = m_MoveIn.Position, to = home.Value;
        for (float t = 0; t < m_MoveIn.Time; t += UnityEngine.Time.deltaTime)
        {
            transform.localPosition = Vector3.Lerp(from, to, t / m_MoveIn.Time);
            yield return null;
        }
        transform.localPosition = to;
        m_MoveIn.Done = true;
    }
}
