/*
 * Applies random damage to the knight when projectiles hit it, through either physics collisions
 * or trigger overlaps. Each hit then shows the damage number in a red popup, plays a hit sound and
 * flashes the knight's renderer.
 */
using UnityEngine;

public class KnightCollision : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnCollisionEnter2D(Collision2D target)
	{
		if (target.gameObject.tag == "Projectile")
		{
			// Integer Random.Range excludes its upper bound, so damage falls between 80 and 110
			// inclusive.
			int damage = Random.Range(80, 111);
			GetComponent<KnightStats>().setDamage(damage);
			Singleton<PopupManager>.Instance.popClound(string.Empty + damage, base.transform.position, Color.red);
			// Only this tag's projectile is destroyed on impact; the flappy branch below leaves
			// its projectile in the scene.
			Object.Destroy(target.gameObject);
			Singleton<GameManager>.Instance.AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundHit1);
			Singleton<PopupManager>.Instance.startFlash(GetComponent<Renderer>());
		}
		if (target.gameObject.tag == "ProjectileFlappy")
		{
			// The upper bound is exclusive, so damage falls between 100 and 199.
			int damage = Random.Range(100, 200);
			GetComponent<KnightStats>().setDamage(damage);
			Singleton<PopupManager>.Instance.popClound(string.Empty + damage, base.transform.position, Color.red);
			Singleton<GameManager>.Instance.AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundHit1);
			Singleton<PopupManager>.Instance.startFlash(GetComponent<Renderer>());
		}
	}

	private void OnTriggerEnter2D(Collider2D target)
	{
		// The same flappy handling runs here for colliders set as triggers, which raise trigger
		// events instead of collision events.
		if (target.gameObject.tag == "ProjectileFlappy")
		{
			int damage = Random.Range(100, 200);
			GetComponent<KnightStats>().setDamage(damage);
			Singleton<PopupManager>.Instance.popClound(string.Empty + damage, base.transform.position, Color.red);
			Singleton<GameManager>.Instance.AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundHit1);
			Singleton<PopupManager>.Instance.startFlash(GetComponent<Renderer>());
		}
	}
}
