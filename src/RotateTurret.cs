/*
 * Drives one enemy that turns toward the player on the horizontal plane every frame and fires on a
 * repeating timer. Start picks a setup from the object's name and the level index in
 * GlobalScripts: mode 1 stands and aims, and mode 2 sits with its hitboxes off and stands up to
 * shoot. Update counts shootDuration down, and EnemyShoot starts a coroutine that plays the
 * animations, fires a bullet and then clears animationComplete so the countdown can run again. The
 * static flags enemyLastBullet and damage_player in GlobalScripts decide whether a shot uses the
 * special prefab.
 */
using UnityEngine;
using System.Collections;

public class RotateTurret : MonoBehaviour
{
	public Transform player;
	public float shootDuration;
	public GameObject EnemyBulletPrefeb;
	public GameObject EnemyBulletDefault;
	public GameObject BulletPos;
	Vector3 deltaPos;
	/// <summary>
	/// 1 means a standing aimer and 2 means a sitter that pops up. It stays 0 when the name matches
	/// no branch, so EnemyShoot starts nothing, animationComplete stays true and the enemy never
	/// fires.
	/// </summary>
	int enemyValue;
	/// <summary>
	/// Stored in Awake so that each cycle restarts from the value set in the Inspector.
	/// </summary>
	private float initialShootDuration;
	/// <summary>
	/// True while a shot sequence runs, which pauses the countdown in Update until the coroutine
	/// sets it back to false.
	/// </summary>
	private bool animationComplete;
	/// <summary>
	/// Lets each enemy instance raise the global last-bullet flag at most once.
	/// </summary>
	bool lastBullet;
	void Awake(){
		initialShootDuration = shootDuration;
		Debug.Log ("Awake");
	}
	public void Level03Controller(){
		if (this.gameObject.name == "Enemy1") {
			enemyValue = 1;
			GetComponent<Animation>().CrossFade ("reloadStand", 1.0f, PlayMode.StopAll);
			StartCoroutine (waitEnemyReload ());
		} else if (this.gameObject.name == "Enemy2") {
			enemyValue = 2;
			HideCollider ();
			GetComponent<Animation>().CrossFade ("sit", 1.0f, PlayMode.StopAll);
		} else if (this.gameObject.name == "Enemy3") {
			enemyValue = 2;
			HideCollider ();
			GetComponent<Animation>().CrossFade ("sit", 1.0f, PlayMode.StopAll);
		} else if (this.gameObject.name == "Enemy4") {
			enemyValue = 1;
			StartCoroutine (waitEnemyReload ());
			GetComponent<Animation>().CrossFade ("reloadStand", 1.0f, PlayMode.StopAll);
		} else if (this.gameObject.name == "Enemy5") {
			enemyValue = 2;
			HideCollider ();
			GetComponent<Animation>().CrossFade ("sit", 1.0f, PlayMode.StopAll);
		}
	}
	public void Level04Controller(){
		if (this.gameObject.name == "Enemy6") {
			enemyValue = 1;
			GetComponent<Animation>().CrossFade ("reloadStand", 1.0f, PlayMode.StopAll);
			StartCoroutine (waitEnemyReload ());
		} else if (this.gameObject.name == "Enemy2") {
			enemyValue = 2;
			HideCollider ();
			// In levels 6 to 8 this enemy starts in reloadSit instead of sit.
			if (GlobalScripts.CurrLevelIndex != 6 && GlobalScripts.CurrLevelIndex != 7 && GlobalScripts.CurrLevelIndex != 8) {
				GetComponent<Animation>().CrossFade ("sit", 1.0f, PlayMode.StopAll);
			} else {
				GetComponent<Animation>().CrossFade ("reloadSit", 1.0f, PlayMode.StopAll);
			}
		} else if (this.gameObject.name == "Enemy3") {
			enemyValue = 2;
			HideCollider ();
			GetComponent<Animation>().CrossFade ("sit", 1.0f, PlayMode.StopAll);
		} else if (this.gameObject.name == "Enemy5") {
			enemyValue = 1;
			StartCoroutine (waitEnemyReload ());
			GetComponent<Animation>().CrossFade ("reloadStand", 1.0f, PlayMode.StopAll);
		} else if (this.gameObject.name == "Enemy4") {
			enemyValue = 2;
			HideCollider ();
			GetComponent<Animation>().CrossFade ("sit", 1.0f, PlayMode.StopAll);
		} else if (this.gameObject.name == "Enemy1") {
			if (GlobalScripts.CurrLevelIndex == 8) {
				enemyValue = 1;
				GetComponent<Animation> ().CrossFade ("reloadStand", 1.0f, PlayMode.StopAll);
				StartCoroutine (waitEnemyReload ());
			} else {
				enemyValue = 2;
				HideCollider ();
				GetComponent<Animation> ().CrossFade ("sit", 1.0f, PlayMode.StopAll);
			}
		}
	}
	private void BulletInstantiate(){
		// The first enemy to fire after the flag is raised clears it, hides the control panel and
		// spawns the special prefab using BulletPos's rotation. Default bullets use identity
		// rotation.
		if (GlobalScripts.enemyLastBullet==true && GlobalScripts.damage_player>=0) {
			GlobalScripts.enemyLastBullet = false;
			GameObject.Find ("Canvas/Control Panel").SetActive (false);
			Instantiate (EnemyBulletPrefeb, BulletPos.transform.position, BulletPos.transform.rotation);
		} 
		else {
			Instantiate (EnemyBulletDefault, BulletPos.transform.position, Quaternion.identity);
		}
	}
	private void HideCollider(){
		transform.FindChild ("Body").gameObject.GetComponent<BoxCollider> ().enabled = false;
		transform.FindChild ("Head").gameObject.GetComponent<BoxCollider> ().enabled = false;
		transform.FindChild ("Leg").gameObject.GetComponent<BoxCollider> ().enabled = false;
	}
	private void ShowCollider(){
		// In level 4 only the head hitbox comes back when the enemy stands.
		if (GlobalScripts.CurrLevelIndex == 4) {
			transform.FindChild ("Head").GetComponent<BoxCollider> ().enabled = true;
		} else {
			transform.FindChild ("Body").GetComponent<BoxCollider> ().enabled = true;
			transform.FindChild ("Head").GetComponent<BoxCollider> ().enabled = true;
			transform.FindChild ("Leg").GetComponent<BoxCollider> ().enabled = true;
		}
	}
	private void EnemyShoot(){
		if (enemyValue == 1) {
			StartCoroutine (waitEnemyForShootEnemyValue1 ());
		} else if (enemyValue == 2) {
			Debug.Log ("2");
			GetComponent<Animation> ().CrossFade ("stand", 1.0f, PlayMode.StopAll);	
			StartCoroutine (waitEnemyForShootEnemyValue2 ());
		}

	}
	IEnumerator waitEnemyReload(){
		// Switches to Aiming only after one full length of the reload clip.
		yield return new WaitForSeconds (GetComponent<Animation>()["reloadStand"].length);
		GetComponent<Animation> ().CrossFade ("Aiming", 1.0f, PlayMode.StopAll);
	}
	IEnumerator waitEnemyForShootEnemyValue2(){
		// Waits twice the stand clip length, so a 1.5 s clip gives 3 s before the hitboxes appear
		// and the shot fires. It then waits 4 s in levels 3 and 4 (2 s otherwise), reloads for
		// twice the reload clip length and sits. animationComplete is reset only at the end, so
		// the next countdown starts after the whole sequence.
		yield return new WaitForSeconds (GetComponent<Animation>()["stand"].length*2);
		ShowCollider ();
		BulletInstantiate ();
		GetComponent<Animation> ().CrossFade ("shoot", 1.0f, PlayMode.StopAll);
		if (GlobalScripts.CurrLevelIndex == 3 || GlobalScripts.CurrLevelIndex == 4) {
			yield return new WaitForSeconds (4f);
		} else {
			yield return new WaitForSeconds (2f);
		}
		GetComponent<Animation>().CrossFade ("reloadStand", 1.0f, PlayMode.StopAll);
		yield return new WaitForSeconds (GetComponent<Animation>()["reloadStand"].length*2);
		if (GlobalScripts.CurrLevelIndex != 6 && GlobalScripts.CurrLevelIndex != 7 && GlobalScripts.CurrLevelIndex != 8 && GlobalScripts.CurrLevelIndex != 9) {
			GetComponent<Animation>().CrossFade ("sit", 1.0f, PlayMode.StopAll);
		} else {
			GetComponent<Animation>().CrossFade ("reloadSit", 1.0f, PlayMode.StopAll);
		}
		Debug.Log ("2");
		HideCollider ();
		animationComplete = false;
	}
	IEnumerator waitEnemyForShootEnemyValue1(){
		// The hitboxes are never hidden again on this path, and the countdown resumes right after
		// the shot.
		yield return new WaitForSeconds (GetComponent<Animation>()["Aiming"].length*2);
		ShowCollider ();
		BulletInstantiate ();
		GetComponent<Animation> ().CrossFade ("shoot", 1.0f, PlayMode.StopAll);
		animationComplete = false;
	}
    // Use this for initialization
    void Start ()
    {
		if (player == null)
			player = GameObject.Find("Player").transform;
		GetComponent<CharterScript> ().enabled=false;
		// Level index 2 uses the first setup and 3 or higher the second. Below 2 no setup runs and
		// enemyValue stays 0.
		if (GlobalScripts.CurrLevelIndex == 2)
			Level03Controller ();
		else if (GlobalScripts.CurrLevelIndex >= 3)
			Level04Controller ();
                
    }
    
    // Update is called once per frame
    void Update ()
    {
		if (player == null) {
			return;
		}
		// Thresholds by level: 5 for levels 7 and 8, 4 for level 9, 10 for levels 2, 3, 5 and 6,
		// and 15 for level 4. Any enemy may then consume the raised flag.
		if (GlobalScripts.damage_player <= 5 && lastBullet==false) {
			if(GlobalScripts.CurrLevelIndex ==8 || GlobalScripts.CurrLevelIndex ==7){
			lastBullet = true;
			GlobalScripts.enemyLastBullet = true;
			}
		}
		if (GlobalScripts.damage_player <= 4 && lastBullet==false) {
			if(GlobalScripts.CurrLevelIndex ==9){
				lastBullet = true;
				GlobalScripts.enemyLastBullet = true;
			}
		}
		if (GlobalScripts.damage_player <= 10 && lastBullet==false) {
			if(GlobalScripts.CurrLevelIndex ==2 || GlobalScripts.CurrLevelIndex ==3 || GlobalScripts.CurrLevelIndex ==5 || GlobalScripts.CurrLevelIndex ==6){		
				lastBullet = true;
				GlobalScripts.enemyLastBullet = true;
			}
		}
		if (GlobalScripts.damage_player <= 15 && lastBullet==false) {
			if(GlobalScripts.CurrLevelIndex==4){
				lastBullet = true;
				GlobalScripts.enemyLastBullet = true;
			}			
		}
		
		deltaPos = player.position - transform.position;
		// Dropping y keeps the rotation a pure yaw.
		deltaPos = new Vector3(deltaPos.x, 0, deltaPos.z);
		Quaternion rotation = Quaternion.LookRotation(deltaPos, transform.up);
		// Each frame covers deltaTime*8 of the remaining turn, about 0.13 of it at 60 fps.
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 8);
		
		// The countdown pauses while timeScale is 0. With shootDuration 3 the enemy fires after
		// about 3 s of unpaused time, and the value resets to 3 at once, but it stays frozen until
		// the shot sequence finishes.
		if(Time.timeScale != 0 && animationComplete == false){
			shootDuration -= Time.deltaTime;
			if (shootDuration <= 0)
			{
				animationComplete =true;
				shootDuration = initialShootDuration;
				EnemyShoot();
		}
    }
  }
}
