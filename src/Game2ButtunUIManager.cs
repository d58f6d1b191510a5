/*
 * Holds the pause handlers for the game screen: the pause button loads the GameMenu scene
 * directly, and the close, menu and reset handlers do nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Game2ButtunUIManager : MonoBehaviour
{
    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }

    public void onClickButtonPause()
    {
        SceneManager.LoadScene("GameMenu");
    }

    public void onClickButtonPause_Close()
    {
    }

    public void onClickButtonPause_Menu()
    {
    }

    public void onClickButtonPause_Reset()
    {
    }
}
