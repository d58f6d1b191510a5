/*
 * Flying helper that crosses the lane to the right at a random speed and is removed after two
 * enemy contacts or once it passes x 10.5.
 */
using UnityEngine;

public class FlappyMove : MonoBehaviour
{

    private int hp;
    Rigidbody2D body;
    float killFlappyX = 10.5f;

    void Start()
    {
        body = GetComponent<Rigidbody2D>();
        // Horizontal speed is 4 to 6 units per second, with a random vertical drift of at most
        // 0.2.
        body.velocity = new Vector2(Random.Range(4f,6f), Random.Range(-0.2f, 0.2f));
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position.x > killFlappyX)
        {
            Destroy(this.gameObject);
        }
    }

    private void OnCollisionEnter2D(Collision2D target)
    {
        if (target.gameObject.tag == "Enemy")
        {
            // Collisions and trigger entries share one hit counter, so one of each also destroys
            // it.
            hp++;
            if (hp >= 2)
            {
                Destroy(this.gameObject);
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D target)
    {
        if (target.gameObject.tag == "Enemy")
        {
            hp++;
            if (hp >= 2)
            {
                Destroy(this.gameObject);
            }
        }
    }
}
