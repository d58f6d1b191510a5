/*
 * One flying target in the word game. A spawned bird crosses the play panel by its move-in
 * animation, and tapping it draws four vocabulary entries and hands them to Game3Manager as the
 * current question. If the move-in finishes before the bird is marked dead, a life is lost. Once
 * the bird is dead, whether it escaped or setDie ran after a correct answer, Update calls
 * destroyObject. That lets Game3Manager reveal the answer, removes the bird from
 * Game3SpawnManager's list and destroys the bird.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FlappyGame3 : MonoBehaviour
{
    [SerializeField]
    private GUIAnimFREE anim;
    [SerializeField]
    private Renderer AnimFlash;

    /// <summary>
    /// Set by setDie or playAnimDestroy; while it is true, Update destroys the bird on its next
    /// frame.
    /// </summary>
    private bool isDead;
    /// <summary>
    /// The four choices drawn on the latest tap, in button order; Game3Manager reads them to reveal
    /// the answer when this bird dies.
    /// </summary>
    private List<VocabModel> listVocab = new List<VocabModel>();

    public List<VocabModel> ListVocab
    {
        get
        {
            return listVocab;
        }

        set
        {
            listVocab = value;
        }
    }

    public bool IsDead
    {
        get
        {
            return isDead;
        }

        set
        {
            isDead = value;
        }
    }

    public GUIAnimFREE Anim
    {
        get
        {
            return anim;
        }

        set
        {
            anim = value;
        }
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Escape check: the move-in reached its end without the bird being hit, so one life is
        // taken before the bird is removed.
        if (Anim.m_MoveIn.Done && !IsDead)
        {
            Singleton<Game3Manager>.Instance.DecreaseLife();
            destroyObject();
        }

        if (IsDead)
        {
            destroyObject();
        }
    }

    private void destroyObject()
    {
        // Must run before Destroy so Game3Manager can still match this bird against its current
        // target and show the right answer.
        Singleton<Game3Manager>.Instance.targetDeadShowAnswer(this);
        Singleton<Game3SpawnManager>.Instance.ListFlappy.Remove(this);
        Destroy(gameObject);
    }

    public void stopMove()
    {
    }

    public void setMoveRandom(float times, Vector3 startPoint)
    {
        if (Anim != null)
        {
            // The upper bound is exclusive, so randNum is 1 to 5; cases 1 and 2 both pick linear,
            // which gives linear two chances in five.
            int randNum = UnityEngine.Random.Range(1, 6);
            GUIAnimFREE.eEaseType eEaseType = GUIAnimFREE.eEaseType.easeOutQuad;
            switch (randNum)
            {
                case 1:
                    eEaseType = GUIAnimFREE.eEaseType.linear;
                    break;

                case 2:
                    eEaseType = GUIAnimFREE.eEaseType.linear;
                    break;

                case 3:
                    eEaseType = GUIAnimFREE.eEaseType.easeOutBack;
                    break;

                case 4:
                    eEaseType = GUIAnimFREE.eEaseType.easeInOutCirc;
                    break;

                case 5:
                    eEaseType = GUIAnimFREE.eEaseType.easeInOutQuint;
                    break;

                default:
                    eEaseType = GUIAnimFREE.eEaseType.linear;
                    break;
            }
            Anim.m_MoveIn.Time = times;
            Anim.m_MoveIn.EaseType = eEaseType;
            // Position is the start of the move; the bird travels from there to the local position
            // it was spawned at.
            Anim.m_MoveIn.Position = startPoint;
            Anim.m_MoveIn.Enable = true;
            Anim.m_MoveIn.MoveFrom = GUIAnimFREE.ePosMove.LocalPosition;
            if (Anim != null)
                Anim.MoveIn(GUIAnimSystemFREE.eGUIMove.Self);
        }
    }

    private IEnumerator delayMove(float sec)
    {
        yield return new WaitForSeconds(sec);
        if (Anim != null)
            Anim.MoveIn(GUIAnimSystemFREE.eGUIMove.Self);
    }

    public void onCLickFlappy()
    {
        Singleton<Game3Manager>.Instance.AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundClick);
        // Falls back to a default category when nothing has been loaded yet, so the random draw
        // below has entries to pick from.
        if (Singleton<VocabManager>.Instance.getSize() == 0)
        {
            Singleton<VocabManager>.Instance.selectVocabCategory("vocab_Verb600");
        }
        // Every tap draws a fresh set, so tapping the same bird or another one replaces the
        // question and makes that bird the target.
        this.ListVocab = Singleton<VocabManager>.Instance.getVocabRandomWithSize(4);
        Singleton<Game3Manager>.Instance.updateQuestion(this.ListVocab, this);
        startFlash();
    }

    private IEnumerator collideFlash(Renderer mainRenderer)
    {
        // The original material and color are kept so they can be restored; the white tint goes on
        // a copy so the original stays unchanged.
        Material m = mainRenderer.material;
        Color32 c = mainRenderer.material.color;
        mainRenderer.material = new Material(m);
        mainRenderer.material.color = Color.white;

        yield return new WaitForSeconds(0.05f);

        mainRenderer.material = m;
        mainRenderer.material.color = c;
    }

    public void startFlash()
    {
        StartCoroutine(collideFlash(AnimFlash));
    }

    public void setDie()
    {
        // Unity's null comparison is true once this component is destroyed, so a bird that is
        // already gone gets no popup.
        if (this != null)
        {
            Singleton<PopupTextScoreAnim>.Instance.PopScoreText(transform.localPosition, new Vector3(-473, 246, 0), "+10");
            Singleton<PopupManager>.Instance.popExplode(transform.position);
            IsDead = true;
        }
    }

    /// <summary>
    /// After two seconds marks the bird dead, which makes the next Update destroy it.
    /// </summary>
    private IEnumerator playAnimDestroy()
    {
        yield return new WaitForSeconds(2);
        IsDead = true;
    }
}
