/*
 * Within 5 units of the player, this object disables its CharterScript and, if a ray toward the
 * player first hits a Player- or Human-tagged collider, turns to face them; farther away,
 * CharterScript is re-enabled.
 */
using UnityEngine;

public class AttackOnPlayer : MonoBehaviour {

	RaycastHit hitRay;
	public float changePivot;
	public float RayLength;
	Transform Player;
	Transform Human;
	Vector3 deltaPos;
	bool death;
	bool death1;
	bool death2;
	bool death3;

	// Use this for initialization
	void Awake () {
		Player = GameObject.Find ("Player").transform;


	}

	void Start () {
	}
	// Update is called once per frame
	void Update () {
		Attack ();
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		// Draws along the facing direction, while the real cast in PlayerDetection points at the
		// player.
		Debug.DrawRay (transform.position+transform.up *changePivot, forward*RayLength, Color.red);
	}

	public void Attack(){

		if (Vector3.Distance (Player.position, transform.position) < 5) {
			if(gameObject.GetComponent<CharterScript>().enabled == true){
				gameObject.GetComponent<CharterScript>().enabled = false;
			}
			PlayerDetection ();
		} else if(gameObject.GetComponent<CharterScript>().enabled == false){
			gameObject.GetComponent<CharterScript>().enabled = true;
		}
	}

	public void PlayerDetection(){
		// Cast toward the player, so a player to the side or behind is met as well.
		Vector3 toPlayer = Player.position - transform.position;


		if (Physics.Raycast (transform.position+transform.up *changePivot , toPlayer, out hitRay,RayLength)){

			if(hitRay.collider.tag == "Player" || hitRay.collider.tag == "Human"){

		
				deltaPos = Player.position - transform.position;
				// Dropping the height keeps the turn to yaw only.
				deltaPos = new Vector3(deltaPos.x, 0, deltaPos.z);
				Quaternion lookRot = Quaternion.LookRotation (deltaPos, transform.up);
				
				// At 60 fps the factor is about 0.13, so each frame closes roughly that share of
				// the remaining angle.
				transform.rotation = Quaternion.Slerp (transform.rotation, lookRot, Time.deltaTime * 8);
			}

	} 
	}

}
