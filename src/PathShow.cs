/*
 * Draws editor gizmo lines between consecutive transforms under this object to preview a path.
 */
using UnityEngine;

public class PathShow : MonoBehaviour {
	public Transform[] AllPaths;
	public Color Cgizmoz;



	void OnDrawGizmos ()
	{
		AllPaths = GetComponentsInChildren<Transform> ();
	

		for (int i = 0; i < AllPaths.Length; i++) {
			// Index 0 is this object itself, so the lines start from the first child.
			if (i > 1) {
				if (AllPaths [i] != transform) {
					int previ = i - 1;
					Gizmos.DrawLine (AllPaths [previ].position, AllPaths [i].position);
				}
			}
		}
	}
}
