/*
 * Enemy knight that walks toward endPoint in the run state, switches to attack when it collides
 * with an object tagged Player, and damages every foe it has collided with. Each frame Update
 * moves the knight, then drops dead foes and sends it back to running once none remain and
 * KnightStats does not report it dead. attackDamage rolls damage between attackMin and attackMax
 * and shows each hit through PopupManager. setDead marks both this state and KnightStats.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KnightMove : MonoBehaviour
{

    public enemyState state;
    [SerializeField] GameObject endPoint;
    Transform enemy;
    float navigationTime;
    /// <summary>
    /// Overwritten in Start with a random value, so the inspector value has no effect at run time.
    /// </summary>
    [SerializeField] float speed = -0.02f;
    [SerializeField] float smoothRun = 0.01f;
    [SerializeField] float attackDelay = 3f;
    public int attackMin = 10;
    /// <summary>
    /// Damage rolls use the integer Random.Range, which excludes the upper bound: 10 and 20 give 10
    /// through 19.
    /// </summary>
    public int attackMax =20;

    //player co the to chuc nhieu dan than nen de list nho de so sanh va tru mau 
    List<GameObject> foes = new List<GameObject>();
    /// <summary>
    /// The running attackTime loop, or null when none runs; a knight keeps only one.
    /// </summary>
    Coroutine attackLoop;
    // Use this for initialization
    void Start()
    {
        enemy = GetComponent<Transform>();
        // A more negative speed lengthens the pause between steps, as moveTowardEndPoint explains.
        speed = Random.Range(-0.05f, 0.0f);
    }

    // Update is called once per frame
    void Update()
    {
        moveTowardEndPoint();
        checkIsPlayerDead();
    }

    void checkIsPlayerDead()
    {
        if (foes.Count > 0)
        {
            foreach (var foe in foes.ToArray())
            {
                if (foe != null)
                {
                    // Dead foes have setDead called on them and leave the list; ToArray makes a
                    // copy, so removal during the loop is allowed.
                    if (foe.GetComponent<PlayerHelp>().getIsDead())
                    {
                        foe.GetComponent<PlayerHelp>().setDead();
                        foes.Remove(foe);
                    }
                }
                else
                {
                    // A foe that another knight already removed leaves the list too.
                    foes.Remove(foe);
                }
            }
        }

        // With no foes left the knight goes back to running, which also ends the attackTime loop;
        // the KnightStats check stops a dead knight from running again.
        if (foes.Count == 0 && !GetComponent<KnightStats>().getIsDead())
        {
            state = enemyState.stateRun;
            this.gameObject.GetComponent<Animator>().Play("Run");
        }

    }

    void moveTowardEndPoint()
    {
        if (state == enemyState.stateRun && !GameManager.Instance.isPause)
        {
            navigationTime += Time.deltaTime;
            // A step happens only once the accumulator passes smoothRun, and the step length is
            // the accumulator itself. Resetting it to the negative speed delays the next step:
            // with speed -0.03 and smoothRun 0.01 the knight pauses just over 0.04 s, then moves
            // about 0.01 units.
            if (navigationTime > smoothRun)
            {
                enemy.position = Vector2.MoveTowards(enemy.position, endPoint.transform.position, navigationTime);
                navigationTime = speed;
            }
        }
       
    }

    public void setAttack()
    {
        state = enemyState.stateAttack;
        this.gameObject.GetComponent<Animator>().Play("Attack");
    }

    IEnumerator attackTime()
    {
        // Replays the attack animation every attackDelay seconds until the state leaves
        // stateAttack.
        while (state == enemyState.stateAttack)
        {
            setAttack();
            yield return new WaitForSeconds(attackDelay);
        }
        attackLoop = null;
    }

    public void setIdle()
    {
        this.gameObject.GetComponent<Animator>().SetBool("isAttack", false);
    }

    public void setMove()
    {
        this.gameObject.GetComponent<Animator>().Play("Run");
    }

    public void setDead()
    {
        state = enemyState.stateDie;
        this.gameObject.GetComponent<KnightStats>().setIsDead(true);
        this.gameObject.GetComponent<Animator>().Play("Dead");
    }

    public void setAttackDamage()
    {
    }


    void OnCollisionEnter2D(Collision2D target)
    {
        if (target.gameObject.tag == "Player")
        {
            // The Contains check keeps one list entry per foe, even when the same foe collides
            // again.
            if (!foes.Contains(target.gameObject))
            {
                foes.Add(target.gameObject);
            }
            state = enemyState.stateAttack;
            // A loop still waiting out attackDelay carries on with the new foe.
            if (attackLoop == null)
            {
                attackLoop = StartCoroutine(attackTime());
            }
        }
        else
        {
        }

    }

    IEnumerator moveEnemy()
    {
        yield return new WaitForSeconds(1.0f);
        if (state != enemyState.stateRun)
        {
            state = enemyState.stateRun;
            setMove();
        }
    }

    public void attackDamage()
    {
        if (foes != null)
        {
            if (foes.Count > 0 )
            {
                foreach (var foe in foes)
                {
                    var playerHelp = foe.GetComponent<PlayerHelp>();
                    if (playerHelp != null)
                    {
                        // Dead foes are skipped here; checkIsPlayerDead removes them on a later
                        // frame.
                        if (!playerHelp.getIsDead())
                        {
                            PopupManager.Instance.startFlash(foe.GetComponent<Renderer>());
                            //Set color cloud
                            Color color = Color.black;
                            int randomAttackEnemy = Random.Range(attackMin, attackMax);
                            // The popup sits 0.5 units left of the foe and shows the rolled
                            // number.
                            PopupManager.Instance.popClound("" + randomAttackEnemy, new Vector3(foe.transform.position.x - 0.5f, foe.transform.position.y, 0.0f), color);
                            playerHelp.setDamage(randomAttackEnemy);
                        }
                    }
                    else
                    {
                    }
                }
            }
          // Clears the Animator's isAttack flag after dealing damage, even when no foe was hit.
          setIdle();
        }
        else
        {
        }

    }


}
