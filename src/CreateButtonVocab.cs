/*
 * Turns one vocabulary phrase into floating word buttons for Game 4. generateVocab records each
 * space-separated word in Game4Manager.ListVocab and adds one blank per word to GameQuestion. It
 * spawns a button per word plus one distractor, whose pool depends on the saved level. Each button
 * is placed at random under parentSpawn, labelled, registered in ListBtComponent and pushed by a
 * random Rigidbody2D force.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CreateButtonVocab : Singleton<CreateButtonVocab>
{
    [SerializeField]
    private BtComponent btGame4;
    [SerializeField]
    private GameObject parentSpawn;

    public float randMinMaxX;
    public float randMinMaxY;
    // Use this for initialization
    void Start()
    {
        
    }
    private void Update()
    {

    }

    /// <summary>
    /// GameQuestion is only appended to here, so the caller must clear it first, as
    /// Game4Manager.startGame does.
    /// </summary>
    public void generateVocab(string vocab)
    {
        Singleton<Game4Manager>.Instance.ListVocab.Clear();

        print("strFull : " + vocab);

        // Splitting on single spaces: "kick the bucket" gives three words and the question "_ _
        // _"; a double space would yield an empty word that still gets a button and a blank.
        string[] strSplit = vocab.Split(new char[] { ' ' });


        int index = 0;
        foreach (string str in strSplit)
        {
            StartCoroutine(shuffleSpawnButton(str));


            Singleton<Game4Manager>.Instance.ListVocab.Add(str);
            Singleton<Game4Manager>.Instance.GameQuestion += "_";
            if (index != (strSplit.Length - 1))
            {
                Singleton<Game4Manager>.Instance.GameQuestion += " ";
            }

            index++;
        }



        int levelGame = PlayerPerfManager.Instance.getInt(PlayerPerfManager.KeyCurrentLevel);

        // Int Random.Range excludes its upper bound, so levels 2–4 use indices 0–3, levels 5–8 use
        // 4–7, and any other level except 1 uses 8–11; level 1 gets no distractor.
        string[] strDistraction = new string[] { "is", "am", "are"
            ,"I","you","we","they","he","she","it"
            ,"than","more"};

        if (levelGame == 1)
        {

        }
        else if (levelGame >= 2 && levelGame <= 4)
        {

            int randI = UnityEngine.Random.Range(0, 4);
            StartCoroutine(shuffleSpawnButton(strDistraction[randI]));

        }
        else if (levelGame >= 5 && levelGame <= 8)
        {
            int randI = UnityEngine.Random.Range(4, 8);
            StartCoroutine(shuffleSpawnButton(strDistraction[randI]));

        }
        else
        {
            int randI = UnityEngine.Random.Range(8, 12);
            StartCoroutine(shuffleSpawnButton(strDistraction[randI]));

        }
    }

    IEnumerator shuffleSpawnButton(string str)
    {
        float rand = UnityEngine.Random.Range(0f, 0f);
        yield return new WaitForSeconds(rand);
        createGameButton(str);
    }

    private void createGameButton(string str)
    {
        float randX = UnityEngine.Random.Range(-randMinMaxX, randMinMaxX);
        float randY = UnityEngine.Random.Range(-randMinMaxY, randMinMaxY);

        Vector3 pos;
        pos = new Vector3(randX, randY, 0);



        BtComponent newobj = Instantiate(btGame4, pos, Quaternion.identity);

        if (newobj != null)
        {


            // worldPositionStays is false, so the random pos is kept as a local position under
            // parentSpawn.
            newobj.gameObject.transform.SetParent(parentSpawn.transform, false);

            Text txt = newobj.GetComponentInChildren<Text>();
            txt.text = str;
            newobj.Word = str;
            Singleton<Game4Manager>.Instance.ListBtComponent.Add(newobj);
        }
        StartCoroutine(shuffleForce(newobj));
    }

    IEnumerator shuffleForce(BtComponent bt)
    {
        if (bt != null)
        {
            float rand = UnityEngine.Random.Range(0f, 0f);
            yield return new WaitForSeconds(rand);


            // Integer Range, so the force is whole numbers in -200..199 horizontally and -300..299
            // vertically; the button prefab needs a Rigidbody2D.
            Vector2 force = new Vector2(
                UnityEngine.Random.Range(-200, 200), UnityEngine.Random.Range(-300, 300));
            bt.GetComponent<Rigidbody2D>().AddForce(force);
        }
    }
}
