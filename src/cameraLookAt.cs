using UnityEngine;

/// <summary>
/// Keeps the camera looking at the plane; while deadfalg is set it is pinned at a (+100, +100, +10)
/// offset from it.
/// </summary>
public class cameraLookAt : MonoBehaviour {
    public GameObject Airplane;

    public bool  deadfalg;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	   if(Airplane.gameObject != null)
	   {
	        transform.LookAt(Airplane.transform);
            if(deadfalg)
            {
                transform.position = new Vector3(Airplane.transform.position.x+100,Airplane.transform.position.y+100,Airplane.transform.position.z+10);
            }

	    }
	}
}
