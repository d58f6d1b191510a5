/*
 * Plays a heart effect for a correct answer and credits the point when that effect ends.
 * popupHearth clones one of four template objects at its position, tweens the clone up two units
 * with a random sideways offset and then to a fixed point, destroys it, and calls updateGameScore
 * on whichever game manager instance exists.
 */
using UnityEngine;
using DG.Tweening;

public class HearthAnimation : Singleton<HearthAnimation> {

    public Transform target;
    public GameObject gameObject1, gameObject2, gameObject3, gameObject4;

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// selectID must be 1 to 4; any other value leaves cur_gameObject null and Instantiate throws.
    /// </summary>
    public void popupHearth(int selectID) {

        var sequence = DOTween.Sequence();

        GameObject cur_gameObject = null;

        switch(selectID) {
            case 1:
                cur_gameObject = gameObject1;
                break;
            case 2:
                cur_gameObject = gameObject2;
                break;
            case 3:
                cur_gameObject = gameObject3;
                break;
            case 4:
                cur_gameObject = gameObject4;
                break;
        }

        GameObject gameObjectA1 = Instantiate(cur_gameObject, cur_gameObject.transform.position, Quaternion.identity);
        gameObjectA1.SetActive(true);

        target = gameObjectA1.transform;

        // For floats, Random.Range can return either end, so the offset lies between -1 and 2
        // units.
        float point = Random.Range(-1f, 2f);

        var vec = new Vector3(cur_gameObject.transform.position.x + point, cur_gameObject.transform.position.y + 2f, 0f);

        var tween1 = target.DOMove(vec, 0.5f).SetEase(Ease.Flash);
        // The score rises only when this callback runs, at the end of the second half-second
        // tween, which the sequence starts after the first one.
        var tween2 = target.DOMove(new Vector3(-5.91f,3.8f,0f), 0.5f).SetEase(Ease.OutFlash).OnComplete(() => {

            Destroy(gameObjectA1);

            if (Singleton<GameExam1Manager>.Instance != null) {
                Singleton<GameExam1Manager>.Instance.updateGameScore();
            }

            if (Singleton<Game5Manager>.Instance != null) {
                Singleton<Game5Manager>.Instance.updateGameScore();
            }
        });

        sequence.Append(tween1);
        sequence.Append(tween2);
        sequence.SetLoops(1);
    }

}
