using UnityEngine;

/// <summary>
/// Walks the character along a path, a transform whose children are the points (the same
/// children PathShow draws): while enabled it moves toward the current point at its speed, faces
/// it, and on reaching it goes on to the next, round the loop.
/// </summary>
public class CharterScript : MonoBehaviour
{
	public Transform path;
	public float speed;
	int pointIndex;

	void Update ()
	{
		Transform point = path.GetChild (pointIndex);
		if (Vector3.Distance (transform.position, point.position) < 0.01f) {
			pointIndex = (pointIndex + 1) % path.childCount;
			return;
		}
		transform.LookAt (point);
		transform.position = Vector3.MoveTowards (transform.position, point.position, speed * Time.deltaTime);
	}
}
