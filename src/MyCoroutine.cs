/*
 * Waits on real time, so the wait keeps running while Time.timeScale is 0.
 */
using UnityEngine;
using System.Collections;

public class MyCoroutine : MonoBehaviour {
	public static IEnumerator WaitForRealSeconds(float time){
		float start=Time.realtimeSinceStartup;
		while(Time.realtimeSinceStartup < start + time) {
			yield return null;
		}
	}

}
