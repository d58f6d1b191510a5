/*
 * Builds the on-screen keyboard at startup: one button per letter from A to Z, labelled and named
 * by its letter, in two rows of 13. Each button is registered in the manager's ListBtAlphabet so
 * later rounds can dim or restore them all.
 */
using UnityEngine;

public class CreateAlphabetButton : MonoBehaviour
{
    [SerializeField]
    private UnityEngine.UI.Button button;

    [SerializeField]
    private GameObject BoxAlphabet;

    // Use this for initialization
    private void Start()
    {
        float x = -581;
        float y = -184;

        for (char ch = 'A'; ch <= 'Z'; ch++)
        {
            UnityEngine.UI.Button btnew = Instantiate(button, new Vector3(x, y, 0), Quaternion.identity);
            UnityEngine.UI.Text text = btnew.GetComponentInChildren<UnityEngine.UI.Text>();
            text.text = string.Empty + ch;
            btnew.name = string.Empty + ch;
            x += 97;
            // After M is placed, the next button starts the second row. A sits at x −581 and M at
            // −581 + 12 × 97 = 583.
            if (ch == 'M')
            {
                y = -291;
                x = -581;
            }
            btnew.transform.SetParent(BoxAlphabet.transform, false);
            Singleton<Game2Manager>.Instance.ListBtAlphabet.Add(btnew);
        }
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
