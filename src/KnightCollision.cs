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
			int num = Random.Range(80, 111);
			GetComponent<KnightStats>().setDamage(num);
			Singleton<PopupManager>.Instance.popClound(string.Empty + num, base.transform.position, Color.red);
			Object.Destroy(target.gameObject);
			Singleton<GameManager>.Instance.AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundHit1);
			Singleton<PopupManager>.Instance.startFlash(GetComponent<Renderer>());
		}
		if (target.gameObject.tag == "ProjectileFlappy")
		{
			int num2 = Random.Range(100, 200);
			GetComponent<KnightStats>().setDamage(num2);
			Singleton<PopupManager>.Instance.popClound(string.Empty + num2, base.transform.position, Color.red);
			Singleton<GameManager>.Instance.AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundHit1);
			Singleton<PopupManager>.Instance.startFlash(GetComponent<Renderer>());
		}
	}

	private void OnTriggerEnter2D(Collider2D target)
	{
		if (target.gameObject.tag == "ProjectileFlappy")
		{
			int num = Random.Range(100, 200);
			GetComponent<KnightStats>().setDamage(num);
			Singleton<PopupManager>.Instance.popClound(string.Empty + num, base.transform.position, Color.red);
			Singleton<GameManager>.Instance.AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundHit1);
			Singleton<PopupManager>.Instance.startFlash(GetComponent<Renderer>());
		}
	}
}
