/*
 * Handles a tap on a letter button: while the manager's IsCanClickButton is on, it passes the
 * letter to every word on screen and dims the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonAlphabet : MonoBehaviour
{
    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }

    public void OnClickButton(Button btClick)
    {
        // Cleared first, so that only the one word's delayed decision that claims this tap judges it.
        Singleton<Game2Manager>.Instance.IsClickButton = false;
        if (Singleton<Game2Manager>.Instance.IsCanClickButton)
            foreach (EnemyButtonScript enemy in Singleton<Game2Manager>.Instance.ListBtEnemy.ToArray())
            {
                enemy.checkVocab(btClick.GetComponentInChildren<Text>().text);
                Color color = btClick.GetComponent<Image>().color;
                color.a = 0.3f;
                btClick.GetComponent<Image>().color = color;
            }
    }
}
