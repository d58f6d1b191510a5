/*
 * Debug helper for the vocab game: on each left mouse press it casts a ray from the main camera
 * through the cursor and, if it hits a 3D collider within 100 units, pops a red test cloud at the
 * hit point.
 */
using UnityEngine;
using Spine.Unity;



public class DebugGameVocab2 : MonoBehaviour
{

    [SerializeField]
    private GameObject Flappy2_1;

    [SerializeField]
    private Vector2 Flappy2_1_position;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetMouseButton(0))
        {

        }


        if (Input.GetMouseButtonDown(0))
        {
            var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 100))
            {
            Singleton<PopupManager>.Instance.popClound("test",hit.point,Color.red);
            }
        }

    }




}
