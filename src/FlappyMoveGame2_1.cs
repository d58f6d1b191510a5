/*
 * Drives one projectile. It starts flying right at a random speed. Once told to stop, it waits 0.3
 * s, then falls away under gravity, upside down and with a random kick. After a further 0.7 to 1.4
 * s it spawns an explosion and deactivates itself.
 */
using UnityEngine;
using System.Collections;
using Spine.Unity;

public class FlappyMoveGame2_1 : MonoBehaviour
{

    private Rigidbody2D body;

    // Use this for initialization
    void Start()
    {
        body = GetComponent<Rigidbody2D>();
        body.velocity = new Vector2(Random.Range(7f, 14f), Random.Range(-0.3f, 0.1f));
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButton(0))
        {
        }

    }


    public void setStopMovingAndDie()
    {
        this.gameObject.layer = 12;
        // The velocity is computed once from this frame's deltaTime, so it is a small forward
        // drift, not a per-second speed.
        body.velocity = new Vector2(10 * Time.deltaTime, 0);
        StartCoroutine(deActive(0.3f));

    }

    private void JumpDeath()
    {
        
        body.bodyType = RigidbodyType2D.Dynamic;
        body.gravityScale = 1f;
        body.AddForce(new Vector2(Random.Range(-40f,80f), Random.Range(270f,370f)));
        this.gameObject.transform.Rotate(Vector3.forward * -180);
        StartCoroutine(destroy(Random.Range(0.7f,1.4f)));
    }

    IEnumerator destroy(float times)
    {
        yield return new WaitForSeconds(times);
        Singleton<PopupManager>.Instance.popExplode(this.gameObject.transform.position);
        this.gameObject.SetActive(false);
    }

    IEnumerator deActive(float times)
    {
         yield return new WaitForSeconds(times);
        JumpDeath();
    }

}
