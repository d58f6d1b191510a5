/*
 * Each frame, turns this object about the z axis to face the mouse in world space, offset by 30
 * degrees.
 */
using UnityEngine;

public class RotatePlayerShoot : MonoBehaviour {

	void Update () {
		rotateToMousePosition();
	}	

	private void rotateToMousePosition() {
		Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		float angle = AngleBetweenToPosition(transform.position, mousePosition);
		transform.rotation = Quaternion.Euler(new Vector3 (0f,0f, angle-30));
	}

	private float AngleBetweenToPosition(Vector2 a, Vector2 b) {
		// Atan2 of (a minus b) gives, in degrees, the direction from the mouse position toward the
		// object.
		return Mathf.Atan2 (a.y - b.y, a.x - b.x)* 180 / Mathf.PI;
	}


}
