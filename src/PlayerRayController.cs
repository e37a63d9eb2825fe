using UnityEngine;

/// <summary>
/// Casts the aim ray along the player's camera each frame, as RayController does, and keeps what
/// it meets. enemyPosition holds the position of the enemy whose part the ray last met.
/// </summary>
public class PlayerRayController : MonoBehaviour
{
	public static Vector3 enemyPosition;
	public float length = 1000f;
	public RaycastHit hit;

	void Update ()
	{
		Vector3 fwd = transform.TransformDirection (Vector3.forward);
		Debug.DrawRay (transform.position, fwd * length, Color.red);
		Physics.Raycast (transform.position, fwd, out hit, length);
		if (hit.collider != null && hit.collider.CompareTag ("EnemyChild")) {
			enemyPosition = hit.collider.transform.parent.position;
		}
	}

	public Vector3 GetHitPoint ()
	{
		return hit.point;
	}
}
