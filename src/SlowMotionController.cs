/*
 * Flies a slowed-down player bullet toward the hit point that PlayerRayController on FPSmain
 * reports, while the tagged enemy is held still. Awake and Start set up the scene and drop
 * Time.timeScale to 0.1, and coroutines raise the speed in two steps and arm the raycast after a
 * delay. Update moves and aims the bullet; the named clone raycasts for an EnemyChild to spawn
 * blood and stop a RotateTurret. A collision with an EnemyChild freezes the bullet, and
 * WaitForBullet then restores normal time and sets the level-success flag.
 */
using UnityEngine;
using System.Collections;

public class SlowMotionController : MonoBehaviour
{
    public float speed;
    public GameObject dummyPosition;
    public GameObject Blood;
    private Vector3 point;
    private Vector3 EnemyPos;
    public float chngPvt;
    public float length;
    private RaycastHit hit1;
    public float DecayDuration;
    private bool hitHandled;
    private bool rayReady;
    void Awake()
    {
        // The enemy's CharterScript is switched off so it stops moving the enemy during the shot.
        // The enemy keeps its own y and takes only x and z from PlayerRayController.enemyPosition.
        GameObject.FindWithTag("Enemy").GetComponent<CharterScript>().enabled = false;
        EnemyPos = GameObject.FindWithTag("Enemy").transform.position;
        GameObject.FindWithTag("Enemy").transform.position = new Vector3(PlayerRayController.enemyPosition.x, EnemyPos.y, PlayerRayController.enemyPosition.z);
        Destroy(gameObject,10f);
        dummyPosition = GameObject.Find("FPSmain");
        if (GlobalScripts.CurrLevelIndex <= 1)
        {
            GameObject.FindWithTag("Enemy").GetComponent<Animation>().Play("run");
        }
        else
        {
            GameObject.FindWithTag("Enemy").GetComponent<Animation>().Play("shoot");
        }
        // point is read once here, so Update steers toward this fixed position.
        point = dummyPosition.GetComponent<PlayerRayController>().GetHitPoint();
        StartCoroutine(WaitForSpeed());

    }
    // Use this for initialization
    void Start()
    {
        // WaitForSeconds runs on scaled time, so at 0.1 the 0.5 s wait in WaitForRay lasts about 5
        // real seconds.
        Time.timeScale = 0.1f;
        StartCoroutine(WaitForRay());


    }
    void FixedUpdate()
    {
    }
    // Update is called once per frame
    void Update()
    {
        EnemyPos = GameObject.FindWithTag("Enemy").transform.position;
        //movement fwd
        transform.position = Vector3.MoveTowards(transform.position, point, speed * Time.deltaTime);


        Vector3 lookTarget = new Vector3(point.x, point.y, EnemyPos.z);
        transform.LookAt(lookTarget);
        Vector3 fwd = transform.TransformDirection(Vector3.forward);

        Debug.DrawRay((transform.position + transform.up * chngPvt), fwd * length, Color.yellow);

        // Only the clone with this exact name raycasts, and only after WaitForRay has set rayReady.
        if ((gameObject.name == "AS_Bullet 1(Clone)")  && Physics.Raycast((transform.position + transform.up * chngPvt), fwd * length, out hit1, length) && rayReady)
        {
            Debug.Log("CHK tag " + hit1.collider.tag);
            // hitHandled makes the turret shutdown and blood happen once per bullet, on the first
            // ray hit.
            if (hit1.collider.CompareTag("EnemyChild")&&!hitHandled)
            {
                hitHandled = true;
                if (hit1.collider.transform.parent.GetComponent<RotateTurret>() != null)
                {
                    hit1.collider.transform.parent.GetComponent<RotateTurret>().enabled = false;
                    hit1.collider.transform.parent.GetComponent<RotateTurret>().StopAllCoroutines();
                    hit1.collider.transform.parent.GetComponent<RotateTurret>().CancelInvoke();

                }

                GameObject bloodEffect = (GameObject)Instantiate(Blood, hit1.point, Quaternion.identity);
                // Subtracting 0.6 of world up from the bullet's forward tilts the spray downward.
                bloodEffect.transform.forward = transform.forward - Vector3.up*0.6f;
                Destroy(bloodEffect, DecayDuration);

            }
        }

        Debug.Log("Time Scale " + Time.timeScale);
    }

    void OnDestroy()
    {
        Debug.Log("Destroy");
        // A bullet that never met the enemy ends the slow motion it started.
        Time.timeScale = 1f;

    }
    /// <summary>
    /// Until the first step, speed keeps its Inspector value. Level 1 then gets 20 and later 30,
    /// and every other level gets 40 and later 60. While timeScale stays 0.1, the scaled waits put
    /// the two steps about 1 and 9 real seconds in.
    /// </summary>
    IEnumerator WaitForSpeed()
    {
        yield return new WaitForSeconds(0.1f);
        if (GlobalScripts.CurrLevelIndex == 1)
        {
            speed = 20f;
        }
        else
        {
            speed = 40;
        }
        yield return new WaitForSeconds(0.8f);
        if (GlobalScripts.CurrLevelIndex == 1)
        {
            speed = 30;
        }
        else
        {
            speed =60;
        }
    }

    IEnumerator WaitForRay()
    {
        yield return new WaitForSeconds(0.5f);
        rayReady = true;

    }
    IEnumerator WaitForEnemy(Collider col)
    {
        yield return new WaitForSeconds(2f);
        col.gameObject.SetActive(false);
    }

    void OnCollisionEnter(Collision col)
    {
        Debug.Log(col.collider.name);
        if(col.collider.CompareTag("EnemyChild"))
        {
            Time.timeScale = 0.3f;
            // The rigidbody becomes kinematic and fully frozen, and speed drops to 0, so neither
            // physics nor Update moves the bullet again.
            GetComponent<Rigidbody>().isKinematic = true;
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
            // The collider's parent must have at least four children; the fourth is reactivated
            // when WaitForBullet ends.
            StartCoroutine(WaitForBullet(col.collider.transform.parent.GetChild(3).gameObject));
            speed = 0;
        }

    }
    void HitBullet()
    {

    }

    IEnumerator WaitForBullet(GameObject col)
    {
        // At the 0.3 scale set on collision, this 2 s wait lasts about 6.7 real seconds.
        yield return new WaitForSeconds(2f);
        col.SetActive(true);
        Time.timeScale = 1f;
        GlobalScripts.Levelsuccesflag = true;
    }
}
