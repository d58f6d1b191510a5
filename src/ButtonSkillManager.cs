/*
 * Drives the two helper skill buttons through one shared instance. spawnHelp1Player and
 * spawnHelp2Flappy each spend one use from the counters held on GameManager, create a helper,
 * record it in listSpawnHelp and refresh the matching counter text. Helper one also locks its
 * button for ten seconds. The sprite alpha is the only sign of button state: 1 means ready, 0.2
 * cooling down and 0.4 used up. resetLevel destroys every recorded helper and returns both buttons
 * to full alpha.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ButtonSkillManager :Singleton<ButtonSkillManager>
{
    [SerializeField] GameObject player;
    [SerializeField] Vector3 spawnPosition;
    [SerializeField] GameObject flappy;
    [SerializeField] GameObject btHelp1Animate;
    [SerializeField] GameObject btHelp2Animate;
    /// <summary>
    /// Fixed launch point for the flying helper, while the gliding helper's point comes from the
    /// inspector.
    /// </summary>
    Vector3 spawnFlappy = new Vector3(-7.9f,-2.3f,0);
    /// <summary>
    /// Every helper spawned by either skill, kept so resetLevel can destroy them; entries compare
    /// equal to null once a helper has destroyed itself.
    /// </summary>
    List<GameObject> listSpawnHelp = new List<GameObject>();
    /// <summary>
    /// Cooldown gate for helper one only; helper two has no cooldown and is limited only by its use
    /// count.
    /// </summary>
    bool isHelp1Enable = true;
    /// <summary>
    /// Counts level resets, so a cooldown started before a reset does not reopen the button.
    /// </summary>
    int help1Round;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void spawnHelp1Player()
    {
        if (GameManager.Instance.help1Use > 0 && isHelp1Enable == true)
        {
            // Lock and dim before spawning, so any further press during the ten seconds is
            // ignored.
            isHelp1Enable = false;
            var a = btHelp1Animate.GetComponent<SpriteRenderer>().color;
            a.a = 0.2f;
            btHelp1Animate.GetComponent<SpriteRenderer>().color = a;
            // The coroutine reopens the button only if uses remain, so the last use leaves it
            // locked.
            StartCoroutine(wait10SecForUseAgain(help1Round));

            PopupManager.Instance.startFlash(btHelp1Animate.GetComponent<Renderer>());
            var newPlayer =  Instantiate(player, spawnPosition, Quaternion.identity);
            listSpawnHelp.Add(newPlayer);
            newPlayer.GetComponent<Animator>().Play("Glide");
            SpawnManager.Instance.setEnemyFallBack();
            GameManager.Instance.AudioSource.PlayOneShot(SoundManager.Instance.SoundClick);
            GameManager.Instance.help1Use--;
            // On the last use, turnToAlpha sets alpha to 0.4 after 0.2 s and replaces the 0.2
            // cooldown dim; for example, with help1Use at 1 the button ends at 0.4 and stays
            // locked.
            if (GameManager.Instance.help1Use <= 0)
            {
                StartCoroutine(turnToAlpha(btHelp1Animate));
            }
            TextUIManager.Instance.updateTextHelp1();
        }
        
    }

    IEnumerator wait10SecForUseAgain(int round)
    {
        yield return new WaitForSeconds(10f);
        if (GameManager.Instance.help1Use > 0 && round == help1Round)
        {
            var a = btHelp1Animate.GetComponent<SpriteRenderer>().color;
            a.a = 1f;
            btHelp1Animate.GetComponent<SpriteRenderer>().color = a;
            isHelp1Enable = true;
        }
    }

    public void spawnHelp2Flappy()
    {
        if (GameManager.Instance.help2Use > 0)
        {
            PopupManager.Instance.startFlash(btHelp2Animate.GetComponent<Renderer>());
            GameManager.Instance.AudioSource.PlayOneShot(SoundManager.Instance.SoundClick);
            GameObject newFlappy = Instantiate(flappy, spawnFlappy, Quaternion.identity);
            listSpawnHelp.Add(newFlappy);
            GameManager.Instance.help2Use--;
            if (GameManager.Instance.help2Use <= 0)
            {
                StartCoroutine(turnToAlpha(btHelp2Animate));
            }
            TextUIManager.Instance.updateTextHelp2();
        }
        
    }

    /// <summary>
    /// Waits 0.2 s, then sets the used-up alpha of 0.4 on the given button.
    /// </summary>
    IEnumerator turnToAlpha(GameObject obj)
    {
        yield return new WaitForSeconds(0.2f);
        var c = obj.GetComponent<SpriteRenderer>().color;
        c.a = 0.4f;
        obj.GetComponent<SpriteRenderer>().color = c;
    }

    public void resetLevel()
    {
        Debug.Log("ButtonSkillManager reset level");
        if (listSpawnHelp.Count > 0)
        {
            // Iterates a copy, skips entries already destroyed, then empties the list.
            foreach (var item in listSpawnHelp.ToArray())
            {
                if (item != null)
                {
                    Destroy(item.gameObject);
                }
            }
            listSpawnHelp.Clear();
        }

        if (btHelp1Animate != null)
        {
            var c = btHelp1Animate.GetComponent<SpriteRenderer>().color;
            c.a = 1f;
            btHelp1Animate.GetComponent<SpriteRenderer>().color = c;
            // Only alpha and the cooldown flag are restored here, and a pending cooldown is
            // dropped; the use counts live on GameManager, and the text refresh below shows
            // whatever they currently hold.
            isHelp1Enable = true;
            help1Round++;
        }

        if (btHelp2Animate != null)
        {
            var c = btHelp2Animate.GetComponent<SpriteRenderer>().color;
            c.a = 1f;
            btHelp2Animate.GetComponent<SpriteRenderer>().color = c;
        }
        TextUIManager.Instance.updateTextHelp1();
        TextUIManager.Instance.updateTextHelp2();

    }
}
