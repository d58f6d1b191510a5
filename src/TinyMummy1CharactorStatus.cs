/*
 * Tracks an enemy's health, speed, state and movement flags, and drives its animations and growth.
 * Start caches the Animator and the TinyMummy1Movement component and triggers "Walk". setAnimation
 * plays the attack and stops movement; one second later delayMoving grows the enemy, shakes the
 * camera and resumes walking, if it is still alive. setCorrect ends the round once the game is
 * over.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class TinyMummy1CharactorStatus : MonoBehaviour
{

    [SerializeField]
    private int hp;

    [SerializeField]
    private float speed;

    [SerializeField]
    private TinyMummyState curState;


    private Animator anim;
    
    private bool isAttack;
    
    private bool isDie;
    private TinyMummy1Movement movement;
    private int countCorrect;

    private bool isMoving=true;

    public int Hp
    {
        get
        {
            return hp;
        }

        set
        {
            hp = value;
        }
    }

    public float Speed
    {
        get
        {
            return speed;
        }

        set
        {
            speed = value;
        }
    }

    public TinyMummyState CurState
    {
        get
        {
            return curState;
        }

        set
        {
            curState = value;

        }
    }

    public bool IsMoving
    {
        get
        {
            return isMoving;
        }

        set
        {
            isMoving = value;
        }
    }

    public bool IsAttack
    {
        get
        {
            return isAttack;
        }

        set
        {
            isAttack = value;
        }
    }

    public bool IsDie
    {
        get
        {
            return isDie;
        }

        set
        {
            isDie = value;
        }
    }

    public enum TinyMummyState
    {
        ALIVE,DIE,WALK,ATTACK,IDLE, IDLE_BLINK, HURT
    }
    /// <summary>
    /// The Animator must be fetched before the final SetTrigger call, or that call has nothing to
    /// act on.
    /// </summary>
    void Start()
    {
        CurState = TinyMummyState.IDLE_BLINK;
        anim = GetComponent<Animator>();
        isMoving = true;
        isDie = false;
        movement = GetComponent<TinyMummy1Movement>();
        countCorrect = 0;

        anim.SetTrigger("Walk");
    }

    // Update is called once per frame
    void Update()
    {
       
        
    }
    public void setCorrect()
    {

        countCorrect++;
        // Checking isDie keeps the game-over path to a single run, even if setCorrect is called
        // again after the game ends.
        if (Singleton<ViewModelGame2_1>.Instance.IsGameOver && !isDie)
        {
            IsDie = true;
            IsMoving = false;
            StartCoroutine(destroyMummy());
            Singleton<ViewControllerGame2_1>.Instance.onGameOver(true);
        }

    }

    IEnumerator destroyMummy()
    {
        yield return new WaitForSeconds(0.5f);
        yield return new WaitForSeconds(2.5f);

    }


    /// <summary>
    /// Does nothing once the enemy is dead. Otherwise the walk resumes one second later through
    /// delayMoving, unless the enemy has died in that second.
    /// </summary>
    public void setAnimation(TinyMummyState attack)
    {
        if (!IsDie)
        {
            anim.SetTrigger("Attack");
            IsAttack = true;
            movement.stopMoving();
            StartCoroutine(delayMoving(1f));
        }
    }

    /// <summary>
    /// The negative x scale mirrors the sprite. delayMoving multiplies both axes, so the sign is
    /// kept.
    /// </summary>
    public void initValue()
    {
        anim.SetTrigger("Walk");

        Speed = -35f;
        IsDie = false;
        IsMoving = true;
        gameObject.transform.localScale = new Vector3(-0.6f, 0.6f, 1);

    }

    IEnumerator delayMoving(float times)
    {
        yield return new WaitForSeconds(times);
        if (!isDie)
        {
            IsAttack = false;
            Vector3 tempScale = gameObject.transform.localScale;
            float scaleValue = 1.1f;
            float maxScale = 2f;

            // Abs is needed because x is negative. Starting from -0.6, each attack multiplies the
            // scale by 1.1. After twelve attacks |x| is about 1.88; the next product is about
            // 2.07, which reaches maxScale, so the scale stops growing and the shake stops too.
            float scaleXY = tempScale.x * scaleValue;
            if (System.Math.Abs(scaleXY) >= maxScale)
            {
                scaleValue = maxScale;
            }
            else
            {
                Singleton<CamShakeSimple>.Instance.ShakeCamera(6);

                gameObject.transform.localScale = new Vector3(tempScale.x * scaleValue, tempScale.y * scaleValue, 1);
            }


            anim.SetTrigger("Walk");
            isMoving = true;
        }
    }
}
