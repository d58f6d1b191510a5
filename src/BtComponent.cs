using UnityEngine;

public class BtComponent : MonoBehaviour
{

    private string word;
    private string vocab;
    private string mean;
    private string anser;

    public string Word
    {
        get
        {
            return word;
        }

        set
        {
            word = value;
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
