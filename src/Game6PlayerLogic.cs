/*
 * Drives one draggable word-carrying player in the game 6 round. setVocab stores the word and
 * shows it on the player's label, and setPlayerCanMove enables or freezes dragging through the
 * attached drag component. Each collision with an object tagged game6fill1 to game6fill4 tells
 * Game6Manager that this player entered or left that box, passing the word it carries so the
 * manager can record or clear the answer.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game6PlayerLogic : MonoBehaviour
{

    public int id;
    private VocabModel vocab;
    public Text txt;
    [SerializeField]
    private DragRigidBody2D drag;
    private bool isTouchObject = false;
    public VocabModel Vocab { get => vocab; set => vocab = value; }

    // Start is called before the first frame update
    void Start()
    {
        // Gives Vocab a value before startGame2 calls setVocab, so collisions before then pass an
        // object rather than null.
        Vocab = new VocabModel();
    }

    // Update is called once per frame
    void Update()
    {
        if (!Input.GetMouseButtonDown(0))
        {

            return;
        }

        Camera cam = Camera.main;
        // A zero-direction raycast works as a point test and returns the collider under the
        // pointer, if any.
        RaycastHit2D rayHit = Physics2D.Raycast(cam.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
        // Reacts only to hits on a collider with a non-kinematic rigidbody.
        if (!(rayHit.collider == null || !rayHit.rigidbody || rayHit.rigidbody.isKinematic))
        {
            isTouchObject = true;
            allowPassingObject(rayHit);
        }

        if (Input.GetMouseButtonUp(0))
        {
            isTouchObject = false;
        }

    }

    public void setPlayerCanMove(bool isMove)
    {
        // No-op when no drag component is assigned.
        if (drag == null)
        {
            return;
        }
        drag.setIsCanMove(isMove);

    }
    private void allowPassingObject(RaycastHit2D hit)
    {
    }

    public void setVocab(VocabModel vocab)
    {
        Vocab = vocab;
        setText(vocab.Vocab);
    }

    public void setText(string str)
    {
        txt.text = str;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        string nameTag = collision.gameObject.tag;
        // Tags map to box numbers one to one; a collision with any other tag is ignored.
        if (nameTag == "game6fill1")
        {
            Singleton<Game6Manager>.Instance.setVisibleClound(id, 1, true, Vocab);
        }
        if (nameTag == "game6fill2")
        {
            Singleton<Game6Manager>.Instance.setVisibleClound(id, 2, true, Vocab);
        }
        if (nameTag == "game6fill3")
        {
            Singleton<Game6Manager>.Instance.setVisibleClound(id, 3, true, Vocab);
        }
        if (nameTag == "game6fill4")
        {
            Singleton<Game6Manager>.Instance.setVisibleClound(id, 4, true, Vocab);
        }

    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        string nameTag = collision.gameObject.tag;
        if (nameTag == "game6fill1")
        {
            // Each exit reports false for the same box, so Game6Manager clears that box's answer
            // and decrements its fill count.
            Singleton<Game6Manager>.Instance.setVisibleClound(id, 1, false, Vocab);
        }
        if (nameTag == "game6fill2")
        {
            Singleton<Game6Manager>.Instance.setVisibleClound(id, 2, false, Vocab);
        }
        if (nameTag == "game6fill3")
        {
            Singleton<Game6Manager>.Instance.setVisibleClound(id, 3, false, Vocab);
        }
        if (nameTag == "game6fill4")
        {
            Singleton<Game6Manager>.Instance.setVisibleClound(id, 4, false, Vocab);
        }
    }
}
