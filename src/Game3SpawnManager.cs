/*
 * Spawns birds on a timer while Game3Manager is not paused and keeps the list of live birds, which
 * each bird removes itself from before it is destroyed. A bird starts at x 655 at a random height
 * and flies to x -633 at another random height between -80 and 238, taking 120 minus twice the
 * level in seconds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Game3SpawnManager : Singleton<Game3SpawnManager>
{
    private float times;

    [SerializeField]
    private GameObject panelSpawn;

    [SerializeField]
    private FlappyGame3 Flappy;

    private float endX = -633f;
    private float maxY = 238f;

    private float minY = -80f;
    private List<FlappyGame3> listFlappy = new List<FlappyGame3>();
    private float startX = 655f;
    private float TimeSpawn = 10f;

    public List<FlappyGame3> ListFlappy
    {
        get
        {
            return listFlappy;
        }

        set
        {
            listFlappy = value;
        }
    }

    // Use this for initialization
    private void Start()
    {
        times = 0;
    }

    // Update is called once per frame
    private void Update()
    {
        if (!Singleton<Game3Manager>.Instance.IsPause)
        {
            times = times + Time.deltaTime;
            // Rounding makes the spawn fire at 9.5 seconds rather than 10.
            if (Mathf.Round(times) >= TimeSpawn)
            {
                spawnTimesFlappy();
                times = 0;
            }

            // An empty list spawns a bird at once and restarts the timer, so play never waits with
            // no bird on screen.
            if (ListFlappy.Count == 0)
            {
                times = 0;
                spawnTimesFlappy();
            }
        }
    }

    public void resetGame()
    {
        if (ListFlappy.Count > 0)
        {
            // Iterates a copy because items are removed from the list inside the loop.
            foreach (FlappyGame3 item in ListFlappy.ToArray())
            {
                listFlappy.Remove(item);
                Destroy(item.gameObject);
            }
        }
    }

    private void spawnTimesFlappy()
    {
        float startY = UnityEngine.Random.Range(minY, maxY);
        float endY = UnityEngine.Random.Range(minY, maxY);

        Vector3 endPoint = new Vector3(endX, endY);
        Vector3 startPoint = new Vector3(startX, startY, 1);

        // Placed at the end point; because SetParent keeps local values, that becomes the end of
        // the move-in, with startPoint as its start. Level 5 gives 110 seconds.
        FlappyGame3 FlappyInt = Instantiate(Flappy, endPoint, Quaternion.identity) as FlappyGame3;
        int gameLevel = Singleton<PlayerPerfManager>.Instance.getInt(PlayerPerfManager.KeyCurrentLevel);

        float gameTime = 120 - (gameLevel * 2);
        Debug.Log("time flappy to destination : " + gameTime);

        if (FlappyInt != null)
        {
            FlappyInt.transform.SetParent(panelSpawn.transform, false);
            FlappyInt.setMoveRandom(gameTime, startPoint);
            ListFlappy.Add(FlappyInt);
        }
    }
}
