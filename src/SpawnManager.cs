/*
 * Spawns enemies at a start point, keeps them in listKnight, and removes them when they walk past
 * an end point or when the level is reset. Each frame, Update first removes enemies that have
 * crossed the end point. It then makes sure at least one enemy exists, and then advances a spawn
 * timer. That timer only runs while GameManager reports the game as loaded and not paused. Every
 * removal goes through deleteKnight, whose two flags choose between an explosion popup, a lost
 * life with a fail sound, or a silent reset.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

public class SpawnManager : Singleton<SpawnManager> {

	[SerializeField]
	public List<GameObject> listKnight;
	[SerializeField] private GameObject char_Knight,char_NinjaGirl;
	[SerializeField] private GameObject startPoint;
	//Knight Spawn

	private float times;
	[SerializeField] private GameObject spawnEndPoint;

	[SerializeField] private Text txtDebug;

	public float Times {
		get {
			return this.times;
		}
		set {
			times = value;
		}
	}

	[SerializeField]
	private float spawnTimesKnight = 10f;

	public float SpawnTimesKnight {
		get {
			return spawnTimesKnight;
		}
		set {
			spawnTimesKnight = value;
		}
	}

	bool isSpawnKnight = true;



	public void setSpawnEnemyTime(float spawnTimesKnight) {
		this.SpawnTimesKnight = spawnTimesKnight;
	}

	/// <summary>
	/// Spawns one enemy and then waits SpawnTimesKnight seconds, repeating while isSpawnKnight
	/// stays true.
	/// </summary>
	IEnumerator spawnKnight() {
		while(isSpawnKnight) {
			voidSpawnKnight();
			yield return new WaitForSeconds(SpawnTimesKnight);
		}
	}

	void voidSpawnKnight() {
		// Integer Random.Range excludes its maximum, so path is 1 or 2: roughly half Knights and
		// half NinjaGirls, with the NinjaGirl spawned 0.3 units lower.
		int path = UnityEngine.Random.Range(1,3);
		Vector3 spawnPos = startPoint.transform.position;
		if(path == 2) {
			spawnPos.y = spawnPos.y-0.3f;
			GameObject gameObject = Instantiate(char_NinjaGirl,spawnPos,Quaternion.identity);
			listKnight.Add(gameObject);
		} else {
			GameObject gameObject = Instantiate(char_Knight,spawnPos,Quaternion.identity);
			listKnight.Add(gameObject);
		}
	}

	void Start () {
		
	}

	// Update is called once per frame
	void Update () {

		checkDelete();

		checkEmptyCreateKnight();
		updateSpawnTimes();
	}

	private void updateSpawnTimes() {
		if(!Singleton<GameManager>.Instance.isPause && Singleton<GameManager>.Instance.isGameLoad) {
			Times+= Time.deltaTime;
			// Rounding makes spawns fire half a second early: with SpawnTimesKnight 10, Times 9.5
			// rounds to 10 and triggers a spawn.
			if(Mathf.Round(Times) >= SpawnTimesKnight) {
				voidSpawnKnight();
				this.Times = 0f;
			}
		}
	}

	void checkEmptyCreateKnight() {
		// An empty field spawns an enemy at once and restarts the timer, so there is never a
		// moment with no enemy.
		if(listKnight.Count == 0) {
			voidSpawnKnight();
			this.Times = 0f;
		}
	}

	void checkDelete() {
		// Loops over a copy because deleteKnight removes entries from listKnight inside the loop.
		GameObject[] _listKnight = listKnight.ToArray();

		foreach(GameObject obj in _listKnight) {
			if(obj != null) {
				if(obj.transform.position.x < spawnEndPoint.transform.position.x) {
				   deleteKnight(obj,false,false);
				}
			}
		}
	}

	public void deleteKnight(GameObject obj,bool isPopDamage,bool isReset) {
		if(obj != null) {
			if(obj.GetComponent<KnightMove>() != null) {
				obj.GetComponent<KnightMove>().setDead();
			}

			// isPopDamage shows an explosion and costs no life. Otherwise, unless isReset is set,
			// the enemy counts as having passed, so UpdateLife(1) and the fail sound run.
			if(isPopDamage) {
				Singleton<PopupManager>.Instance.popExplode(obj.transform.position);
			} else if(!isPopDamage && !isReset) {
				Singleton<GameManager>.Instance.UpdateLife(1);
				Singleton<GameManager>.Instance.AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundHealthFail);
			}

			listKnight.Remove(obj);

			obj.GetComponent<KnightStats>().setIsDead(true);
			// The enemy leaves the list at once but stays in the scene for 0.78 seconds before it
			// is destroyed.
			Destroy(obj,0.78f);
		}
	}

	public void setEnemyFallBack() {
		if(listKnight.Count > 0) {
			foreach(GameObject obj in listKnight) {
				// Only enemies left of x = -2 are made dynamic and pushed right with a random
				// horizontal force of 400 to 500.
				if(obj.transform.position.x < -2f) {
					obj.GetComponent<Rigidbody2D>().isKinematic = false;
					obj.GetComponent<Rigidbody2D>().AddForce(new Vector2(UnityEngine.Random.Range(400f, 500f),80));
				}
			}
			StartCoroutine(returnToDynamic());
		}
	}

	IEnumerator returnToDynamic() {
		// After 0.4 seconds, every tracked enemy becomes kinematic again with zero velocity, which
		// ends the knockback.
		yield return new WaitForSeconds(0.4f);
		if(listKnight.Count > 0) {
			foreach(GameObject obj in listKnight) {
				obj.GetComponent<Rigidbody2D>().isKinematic = true;
				obj.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
			}
		}
	}

	public void resetLevel() {
		Debug.Log("SpawnManager reset level");
		if(listKnight.Count > 0) {
			GameObject[] _listKnight = listKnight.ToArray();

			foreach(GameObject obj in _listKnight) {
				if(obj != null) {
					deleteKnight(obj,false, true);
				}
			}
		}
	}
}
