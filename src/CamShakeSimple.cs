/*
 * Shakes the camera it sits on. ShakeCamera moves it by small random offsets, larger for a larger
 * amount, for shakeTime seconds of real time (so a shake also ends while the game is paused), and
 * then puts it back where it was.
 */
using System.Collections;
using UnityEngine;

public class CamShakeSimple : Singleton<CamShakeSimple>
{
    [SerializeField]
    private float shakeTime = 0.3f;
    private Vector3 originPosition;
    private bool isShaking;

    public void ShakeCamera(float amount)
    {
        if (!isShaking)
        {
            originPosition = transform.position;
        }
        StartCoroutine(shake(amount * 0.01f));
    }

    IEnumerator shake(float offset)
    {
        isShaking = true;
        float end = Time.realtimeSinceStartup + shakeTime;
        while (Time.realtimeSinceStartup < end)
        {
            transform.position = originPosition + new Vector3(Random.Range(-offset, offset), Random.Range(-offset, offset), 0);
            yield return null;
        }
        transform.position = originPosition;
        isShaking = false;
    }
}
