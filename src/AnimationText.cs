using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AnimationText : GUIAnimFREE
{
    [SerializeField]
    private Text txt;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void setText(string str)
    {
        txt.text = str;
    }
}
