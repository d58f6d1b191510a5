/*
 * Lets the player drag this object with the mouse. While setIsCanMove(true) holds, a press on its
 * collider picks it up, and its body follows the mouse until the button is released.
 */
using UnityEngine;

public class DragRigidBody2D : MonoBehaviour
{
    private bool isCanMove;
    private bool isDragging;
    private Rigidbody2D body;

    void Start()
    {
        body = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        Vector2 mouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        if (Input.GetMouseButtonDown(0) && isCanMove)
        {
            RaycastHit2D hit = Physics2D.Raycast(mouse, Vector2.zero);
            isDragging = hit.collider != null && hit.collider.gameObject == gameObject;
        }

        if (Input.GetMouseButtonUp(0) || !isCanMove)
        {
            isDragging = false;
        }

        if (isDragging)
        {
            body.velocity = Vector2.zero;
            transform.position = mouse;
        }
    }

    public void setIsCanMove(bool isCanMove)
    {
        this.isCanMove = isCanMove;
    }
}
