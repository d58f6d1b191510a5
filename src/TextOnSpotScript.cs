/*
 * A number that pops up in a cloud where a hit lands. PopupManager sets DisplayText and tempColor
 * right after creating it; Start shows them on its Text, which then floats up and is removed after
 * lifeTime seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextOnSpotScript : MonoBehaviour
{
    [HideInInspector]
    public string DisplayText;
    [HideInInspector]
    public Color tempColor;
    [SerializeField]
    private float lifeTime = 1f;
    [SerializeField]
    private float floatSpeed = 1f;

    void Start()
    {
        Text text = GetComponentInChildren<Text>();
        text.text = DisplayText;
        text.color = tempColor;
        Destroy(gameObject, lifeTime);
    }

    void Update()
    {
        transform.position += new Vector3(0, floatSpeed * Time.deltaTime, 0);
    }
}
