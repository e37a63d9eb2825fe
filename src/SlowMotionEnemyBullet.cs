/*
 * Plays an enemy shot at the player in slow motion. On spawn it turns off zoom, hides one player
 * child and two player cameras, records where the player stands and sets Time.timeScale to 0.1.
 * Update flies the bullet to that recorded spot and, once WaitForRay arms it, raycasts ahead to
 * spawn blood on the first Player hit. The physical collision with the Player subtracts a
 * level-dependent amount, plays one of two death animations and freezes the bullet. WaitForBullet
 * then restores normal time, sets GlobalScripts.Mode to 1 and destroys the bullet.
 */
using UnityEngine;
using System.Collections;

public class SlowMotionEnemyBullet : MonoBehaviour
{
    public float speed;
    public GameObject dummyPosition;
    public GameObject Blood;
    private Vector3 point;
    private Vector3 playerPos;
    public float chngPvt;
    public float length;
    private RaycastHit hit1;
    public float DecayDuration;
    private int deathClip;
    private bool hitHandled;
    private bool rayReady;
    void Awake()
    {
        Gun.Zooming = false;
        // Integer Random.Range excludes its upper bound, so deathClip is 0 or 1.
        deathClip = Random.Range(0, 2);
        playerPos = GameObject.Find("Player").transform.position;
        // These lookups need Player's first child to have at least three children, with Camera
        // components on the first two.
        GameObject.Find("Player").transform.GetChild(0).GetChild(2).gameObject.SetActive(false);
        GameObject.Find("Player").transform.GetChild(0).GetChild(0).gameObject.GetComponent<Camera>().enabled=false;
        GameObject.Find("Player").transform.GetChild(0).GetChild(1).gameObject.GetComponent<Camera>().enabled = false;
        // If no Player collision starts WaitForBullet first, this timed destroy ends the bullet.
        Destroy(gameObject, 10f);
        dummyPosition = GameObject.Find("FPSmain");
        StartCoroutine(WaitForSpeed());

    }
    // Use this for initialization
    void Start()
    {
        Time.timeScale = 0.1f;
        StartCoroutine(WaitForRay());


    }
    void FixedUpdate()
    {
    }
    // Update is called once per frame
    void Update()
    {
        // playerPos was captured in Awake, so the bullet heads to where the player stood at spawn,
        // not where the player is now.
        transform.position = Vector3.MoveTowards(transform.position, playerPos, speed * Time.deltaTime);


        // Using the bullet's own y keeps the look direction level, so the bullet only turns about
        // the vertical axis.
        Vector3 lookTarget = new Vector3(playerPos.x, transform.position.y, playerPos.z);
        transform.LookAt(lookTarget);
        Vector3 fwd = transform.TransformDirection(Vector3.forward);

        Debug.DrawRay((transform.position + transform.up * chngPvt), fwd * length, Color.yellow);

        // Unlike the player's bullet, any instance raycasts here; only rayReady gates it, after
        // the delay.
        if (Physics.Raycast((transform.position + transform.up * chngPvt), fwd * length, out hit1, length) && rayReady)
        {
            Debug.Log("CHK tag " + hit1.collider.tag);
            if (hit1.collider.CompareTag("Player") && !hitHandled)
            {
                // hitHandled limits the blood to one spawn per bullet.
                hitHandled = true;
                GameObject bloodEffect = (GameObject)Instantiate(Blood, hit1.point, Quaternion.identity);
                bloodEffect.transform.forward = transform.forward - Vector3.up * 0.6f;
                Destroy(bloodEffect, DecayDuration);

            }
        }

        Debug.Log("Time Scale " + Time.timeScale);
    }

    void OnDestroy()
    {
        Debug.Log("Destroy");

    }
    /// <summary>
    /// Level 1 gets 20 then 30, and any other level 40 then 60. At timeScale 0.1 the scaled waits
    /// put these changes about 1 and 9 real seconds after spawn.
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
            speed = 60;
        }
    }

    IEnumerator WaitForRay()
    {
        yield return new WaitForSeconds(0.5f);
        rayReady = true;

    }


    void OnCollisionEnter(Collision col)
    {
        Debug.Log(col.collider.name);
        if (col.collider.CompareTag("Player"))
        {

            // GlobalScripts.damage_player drops by 10 on levels 2 to 6 and by 4 on level 9. It
            // drops by 5 on levels 7 and 8 and on any other index, such as 0, 1 or 10.
            if (GlobalScripts.CurrLevelIndex == 3)
            {
                GlobalScripts.damage_player -= 10f;
            }
            else if (GlobalScripts.CurrLevelIndex == 4)
            {
                GlobalScripts.damage_player -= 10f;
            }
            else if (GlobalScripts.CurrLevelIndex == 2)
            {
                GlobalScripts.damage_player -= 10f;
            }
            else if (GlobalScripts.CurrLevelIndex == 5)
            {
                GlobalScripts.damage_player -= 10f;
            }
            else if (GlobalScripts.CurrLevelIndex == 6)
            {
                GlobalScripts.damage_player -= 10f; 
            }
            else if (GlobalScripts.CurrLevelIndex == 7)
            {
                GlobalScripts.damage_player -= 5;
            }
            else if (GlobalScripts.CurrLevelIndex == 8)
            {
                GlobalScripts.damage_player -= 5;
            }
            else if (GlobalScripts.CurrLevelIndex == 9)
            {
                GlobalScripts.damage_player -= 4;
            }
            else
            {
                GlobalScripts.damage_player -= 5;
            }

            Time.timeScale = 0.3f;
            // deathClip was fixed in Awake, so each bullet plays death1 or death2 on the fifth
            // child under the Player collider's first child.
            if (deathClip == 0)
            {
                col.collider.transform.GetChild(0).GetChild(4).gameObject.GetComponent<Animation>().Play("death1");
            }
            else if (deathClip == 1)
            {
                col.collider.transform.GetChild(0).GetChild(4).gameObject.GetComponent<Animation>().Play("death2");
            }
            else
            {
                col.collider.transform.GetChild(0).GetChild(4).gameObject.GetComponent<Animation>().Play("death");
            }
            GetComponent<Rigidbody>().isKinematic = true;
            // The bullet's second child is hidden at impact, and its first child is hidden in
            // WaitForBullet.
            transform.GetChild(1).gameObject.SetActive(false);
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
            // The sixth child under the Player collider's first child is handed to WaitForBullet,
            // which reactivates it.
            StartCoroutine(WaitForBullet(col.collider.transform.GetChild(0).GetChild(5).gameObject));
            speed = 0;
        }

    }
    IEnumerator WaitForBullet(GameObject col)
    {
        // At the 0.3 scale set on impact, this 1 s wait lasts about 3.3 real seconds. The later 2
        // s wait runs after timeScale is back to 1, so it lasts about 2.
        yield return new WaitForSeconds(1f);
        transform.GetChild(0).gameObject.SetActive(false);
        col.SetActive(true);
        Time.timeScale = 1f;
        yield return new WaitForSeconds(2f);
        // Mode becomes 1 just before the bullet removes itself, as the last step of the hit
        // sequence.
        GlobalScripts.Mode = 1;
        Destroy(gameObject);
    }
}
