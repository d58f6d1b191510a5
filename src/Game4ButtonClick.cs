/*
 * Routes Game 4 UI events. A word-button click is checked against the next expected word in
 * Game4Manager.ListVocab. The answer popup's next button hides the popup and starts a new round
 * half a second later, and the speak button forwards to Game4Manager.speakClick.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Game4ButtonClick : MonoBehaviour
{

    /// <summary>
    /// Set while continueGame waits, so extra presses of the next button during the 0.5 s delay do
    /// not start more rounds.
    /// </summary>
    private bool isClick;
    // Use this for initialization
    void Start()
    {
        
    }
    private void Update()
    {

    }

    public void onBtComponentClick(BtComponent bt)
    {
        if (!Singleton<Game4Manager>.Instance.IsGameOver)
        {
            Text txt = bt.GetComponentInChildren<Text>();
            checekAnswer(txt, bt);
        }

    }



    public void onBtShowAnswerNext()
    {
        if (!isClick)
        {
            Singleton<Game4PopupAnswerLogic>.Instance.hidePopAnswer();
            StartCoroutine(continueGame());
            isClick = true;
        }
    }

    IEnumerator continueGame()
    {

        yield return new WaitForSeconds(0.5f);
        Singleton<Game4Manager>.Instance.startGame();
        isClick = false;
    }
    
    private void checekAnswer(Text txt, BtComponent bt)
    {
        int positionWord = Singleton<Game4Manager>.Instance.GamePositionWord;
        if (positionWord <= Singleton<Game4Manager>.Instance.ListVocab.Count - 1)
        {
            if (txt.text == Singleton<Game4Manager>.Instance.ListVocab[positionWord])
            {
                print("correct");

                // updateTextQustion runs before the index is incremented, so it reveals words up
                // to and including the matched one and can detect the last word; matching the
                // third of three words at position 2 completes the round.
                Singleton<Game4Manager>.Instance.updateTextQustion(txt.text);
                Singleton<Game4Manager>.Instance.GamePositionWord++;

                Singleton<PopupManager>.Instance.popExplode(bt.transform.position);

                Singleton<Game4Manager>.Instance.ListBtComponent.Remove(bt);
                Destroy(bt.gameObject);

            }
            else
            {
                Singleton<Game4Manager>.Instance.GameWrongAction();
                print("incorrect");

            }

        }

        else
        {
            print("Game Over");
        }

    }

    public void onClickSpeak()
    {
        Singleton<Game4Manager>.Instance.speakClick();
    }
}
