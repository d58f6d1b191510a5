using UnityEngine;

public class FlappyCollision : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter2D(Collision2D collision)
    {
      
        string tagObj = collision.gameObject.tag;

        Debug.Log("collide withdd : " + tagObj);
    }


}
