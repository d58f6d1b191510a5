/*
 * Keeps the mummy walking by rewriting its Rigidbody2D velocity every frame while the status says
 * it is moving and alive. stopMoving clears that flag, so the loop stops.
 */
using UnityEngine;
using Spine.Unity;

public class TinyMummy1Movement : MonoBehaviour {

    private Rigidbody2D body;
    private TinyMummy1CharactorStatus status;

    // Use this for initialization
    void Start()
    {
        body = GetComponent<Rigidbody2D>();
        status = GetComponent<TinyMummy1CharactorStatus>();
        status.IsMoving = true;
    }


    public void startMoving(float speed)
    {
        // The x speed is status.Speed times this frame's deltaTime, and the y drift is a random
        // value up to 0.01.
        body.velocity = new Vector2 ((status.Speed * Time.deltaTime),Random.Range(-0.0f, 0.01f));
    }

    public void stopMoving()
    {
        body.velocity = new Vector2(0, 0);
        status.IsMoving = false;

    }

    public void setForceFallBack()
    {
        
        body.AddForce(new Vector2(20,0));
    }

    // Update is called once per frame
    void Update ()
    {

        if (status.IsMoving && !status.IsDie)
        {
            startMoving(status.Speed);
        }
        else {
        }


    }


}
