/*
 * Animates one of four heart objects after a correct answer. The heart rises, then flies to (0, 4,
 * 0), where it adds one point to Game6Manager and plays a sound. A second later, all four objects
 * return to the positions cached in Start.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Game6HearthAnimation : Singleton<Game6HearthAnimation> {
    public GameObject hearth;
    public GameObject parent;
    public GameObject gameObject1, gameObject2, gameObject3, gameObject4;

    public Vector3 destination;

    Vector3 oldPos1, oldPos2, oldPos3, oldPos4;
    // Use this for initialization
    void Start() {
        // These cached positions are what resetHearth restores, so Start must run before any tween
        // moves the objects.
        oldPos1 = gameObject1.transform.position;
        oldPos2 = gameObject2.transform.position;
        oldPos3 = gameObject3.transform.position;
        oldPos4 = gameObject4.transform.position;
    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// Does nothing unless isCorrect is true. selectID must be 1–4, since the switch has no default
    /// and target would stay null.
    /// </summary>
    public void popupHearth(int selectID, bool isCorrect) {
        if (isCorrect) {
            Sequence chosenSequence = DOTween.Sequence();

            GameObject target = null;
            switch (selectID) {
                case 1:
                    target = gameObject1;
                    break;
                case 2:
                    target = gameObject2;
                    break;
                case 3:
                    target = gameObject3;
                    break;
                case 4:
                    target = gameObject4;
                    break;
            }

            // Activates the heart; it is hidden again when its tween finishes.
            target.SetActive(true);

            Transform xx = target.transform;

            StartCoroutine(shufflePopHearth(xx,isCorrect));
        }


    }

    IEnumerator shufflePopHearth(Transform target,bool isCorrect) {
        // A random 0.1–0.9 s delay staggers hearts started close together.
        float rand = Random.RandomRange(0.1f, 0.9f);
        yield return new WaitForSeconds(rand);

        // DOMoveY and DOMove use world coordinates: the heart rises to y = 1 over one second, then
        // moves to (0, 4, 0) over a random 0.1–0.9 s.
        Tweener moveY1 = target.DOMoveY(1f,1f).SetEase(Ease.OutQuad).OnComplete(()=> {
            if (!isCorrect) {
                target.gameObject.SetActive(false);
                Singleton<Game6Manager>.Instance.AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundCorrect);
            } else {
                float randtime = Random.RandomRange(0.1f, 0.9f);
                Tweener moveX2 = target.DOMove(new Vector3(0,4,0),randtime).SetEase(Ease.Flash).OnComplete(()=> {
                    // The point is added when the heart arrives, not when the answer is given.
                    Singleton<Game6Manager>.Instance.increaseScore(1);
                    target.gameObject.SetActive(false);
                    Singleton<Game6Manager>.Instance.AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundCorrect);
                    StartCoroutine(resetHealthEnu(1));
                });
            }
        });
    }

    IEnumerator resetHealthEnu(float v) {
        yield return new WaitForSeconds(v);
        this.resetHearth();
    }

    /// <summary>
    /// Restores positions only; the objects stay inactive until popupHearth shows one again.
    /// </summary>
    void resetHearth() {
        this.gameObject1.transform.position = oldPos1;
        this.gameObject2.transform.position = oldPos2;
        this.gameObject3.transform.position = oldPos3;
        this.gameObject4.transform.position = oldPos4;
    }
}
