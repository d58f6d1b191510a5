/*
 * Empty component: its Start and Update do nothing for its object.
 */
using UnityEngine;

public class ArrowLogic : MonoBehaviour
{
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
}
