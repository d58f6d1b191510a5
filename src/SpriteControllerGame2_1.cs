/*
 * Singleton that owns the scene's sprites. It resets the mummy's placement and state, spawns
 * projectile copies from a prefab, and dims the two answer buttons. Buttons are identified by the
 * int constants below: 1 and 2 for the two choices, 0 for both.
 */
using UnityEngine;
using Spine;
using Spine.Unity;
using GUIAnimatorFREE.Demo;
using UnityEngine.UI;


public class SpriteControllerGame2_1 : Singleton<SpriteControllerGame2_1>
{


    [SerializeField]
    private GameObject flappy;

    [SerializeField]
    private Vector2 Flappy2_1_position;

    [SerializeField]
    private GameObject btChoice1;

    [SerializeField]
    private GameObject btChoice2;

    [SerializeField]
    private GameObject tinyMummy1;

    public static int TYPE_BT_CHOICE1 = 1;
    public static int TYPE_BT_CHOICE2 = 2;
    public static int TYPE_BT_CHOICE_ALL = 0;

    private int currentBtExcept;

    public void setButtonExcept(int bt)
    {
        currentBtExcept = bt;
    }
    // Use this for initialization
    void Start()
    {

    }

    public void initPositionTinyMummy1()
    {
        tinyMummy1.transform.position = new Vector2(7.7f, -1.78f);
        // A negative x scale mirrors the sprite horizontally while keeping its size at 0.4.
        tinyMummy1.transform.localScale = new Vector3(-0.4f, 0.4f, 1f);
        tinyMummy1.GetComponent<TinyMummy1CharactorStatus>().initValue();
    }
    // Update is called once per frame
    void Update()
    {

    }
    public void FlappyAttack()
    {
        Instantiate(flappy, Flappy2_1_position, Quaternion.identity);
    }

    public void disableButton(bool isDisabled, int type, int btExcept)
    {

        // Only the alpha changes, and the RGB of btChoice1 is written to both buttons. Example:
        // disableButton(true, t, 2) leaves choice 1 at alpha 0.3 and choice 2 at 1. Any btExcept
        // other than 1, including 0, keeps choice 2 opaque.
        Color c = btChoice1.GetComponent<Image>().color;
        if (isDisabled)
        {
            c.a = 0.3f;
            btChoice1.GetComponent<Image>().color = c;
            btChoice2.GetComponent<Image>().color = c;

            if (btExcept == TYPE_BT_CHOICE1)
            {
                c.a = 1f;
                btChoice1.GetComponent<Image>().color = c;
            }
            else {
                c.a = 1f;
                btChoice2.GetComponent<Image>().color = c;
            }



        }
        else {
            c.a = 1f;
            btChoice1.GetComponent<Image>().color = c;
            btChoice2.GetComponent<Image>().color = c;
        }

    }

}
