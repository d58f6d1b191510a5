/*
 * The archer of game 1. GameManager subscribes to OnPlayerAttack and, on a right answer, calls
 * ThrowArrow, which launches a copy of the arrow prefab (tagged "Projectile") along the lane toward
 * the knights. An arrow that hits nothing is removed after arrowLifeTime seconds.
 */
using UnityEngine;

public class PlayerLogic : MonoBehaviour
{
    public event System.Action OnPlayerAttack;

    [SerializeField]
    private GameObject arrow;
    [SerializeField]
    private float arrowSpeed = 10f;
    [SerializeField]
    private float arrowLifeTime = 3f;

    public void ThrowArrow()
    {
        GameObject newArrow = Instantiate(arrow, transform.position, Quaternion.identity);
        newArrow.SetActive(true);
        newArrow.GetComponent<Rigidbody2D>().velocity = new Vector2(arrowSpeed, 0);
        Destroy(newArrow, arrowLifeTime);
    }
}
