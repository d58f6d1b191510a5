/*
 * Reacts to the mummy's 2D collisions by tag. Hitting a projectile stops that projectile, switches
 * the mummy to its attack animation and marks it correct. Reaching the finish object ends the game
 * as a loss. Both cases play the same hit sound.
 */
using UnityEngine;
using Spine.Unity;

public class TinyMummy1Collision : MonoBehaviour
{


    private TinyMummy1CharactorStatus status;
    // Use this for initialization
    void Start()
    {
        status = GetComponent<TinyMummy1CharactorStatus>();
    }

    // Update is called once per frame
    void Update()
    {


    }


    protected void OnCollisionEnter2D(Collision2D collision)  //接触判定
    {
        string tagObj = collision.gameObject.tag;

        if (tagObj == "ProjectileFlappy")
        {
            Singleton<GameVocab2VocabManager>.Instance.AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundHit2);
            // Every object tagged as a projectile is expected to carry FlappyMoveGame2_1.
            collision.gameObject.GetComponent<FlappyMoveGame2_1>().setStopMovingAndDie() ;
            status.setAnimation(TinyMummy1CharactorStatus.TinyMummyState.ATTACK);
            status.setCorrect();
            
        }
        if (tagObj == "Finish")
        {
            Singleton<GameVocab2VocabManager>.Instance.AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundHit2);
            Debug.Log("Game Over zombie crash finish");
            Singleton<ViewControllerGame2_1>.Instance.onGameOver(false);
        }

    }


}
