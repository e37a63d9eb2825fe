using UnityEngine;

/// <summary>
/// The fire button's handler. Each shot spends a bullet; a hit on an enemy part pays for the part
/// and kills that enemy. The last enemy is not hidden: the kill-cam bullet flies to it instead.
/// </summary>
public class PlayerCntrlr : MonoBehaviour
{
	/// <summary>The kill-cam bullet, "AS_Bullet 1"; SlowMotionController looks for its clone by name.</summary>
	public GameObject PlayerBulletPrefeb;

	public void Fire ()
	{
		if (!enabled || GlobalScripts.PlayerBullet <= 0) {
			return;
		}
		GlobalScripts.PlayerBullet--;
		PlayerRayController ray = transform.GetChild (0).GetComponent<PlayerRayController> ();
		if (ray.hit.collider == null || !ray.hit.collider.CompareTag ("EnemyChild")) {
			return;
		}
		string part = ray.hit.collider.name;
		if (part == "Head") {
			GlobalScripts.HeadShootCount++;
			PlayerPrefs.SetInt ("Gold", PlayerPrefs.GetInt ("Gold") + 70);
		} else if (part == "Body") {
			GlobalScripts.BodyShootCount++;
			PlayerPrefs.SetInt ("Gold", PlayerPrefs.GetInt ("Gold") + 50);
		} else if (part == "Leg") {
			GlobalScripts.LegsShootCount++;
			PlayerPrefs.SetInt ("Gold", PlayerPrefs.GetInt ("Gold") + 30);
		}
		GameObject enemy = ray.hit.collider.transform.parent.gameObject;
		GlobalScripts.EnemyKill++;
		PlayerPrefs.SetInt ("Diamond", PlayerPrefs.GetInt ("Diamond") + 40);
		if (GlobalScripts.LevelTargetCount == 1) {
			GlobalScripts.PlayerLastBullet = true;
			PlayerRayController.enemyPosition = enemy.transform.position;
			Instantiate (PlayerBulletPrefeb, ray.transform.position, Quaternion.LookRotation (ray.GetHitPoint () - ray.transform.position, Vector3.up));
		} else {
			enemy.SetActive (false);
		}
		GlobalScripts.LevelTargetCount--;
	}
}
