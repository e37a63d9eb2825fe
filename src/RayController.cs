/*
 * Casts three forward rays each frame, from this object, trns1 and trns2, and sets RayFlg while
 * any ray's first hit is tagged Player. Each ray starts chngPvt units up its source's up axis and
 * reaches at most length units. Update fully recomputes the flag, so it reflects only the latest
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



public class RayController : MonoBehaviour
{
    public float length;
    public float chngPvt;
    /// <summary>
    /// Written by Update; true while at least one ray sees the player.
    /// </summary>
    public bool RayFlg;
    public Transform trns1;
    public Transform trns2;
    RaycastHit hit;
    RaycastHit hit1;
    RaycastHit hit2;
    bool playerHit;
    bool playerHit2;
    bool playerHit1;

    public void Start()
    {
      
    }

    void Update()
    {
        var fwd = transform.TransformDirection(Vector3.forward);
        var fwd1 = trns1.TransformDirection(Vector3.forward);
        var fwd2 = trns2.TransformDirection(Vector3.forward);

        // Debug lines show only in the Scene view and do not affect the hit test.
        Debug.DrawRay(transform.position + transform.up * chngPvt, fwd * length, Color.red);
        Debug.DrawRay(trns1.position + (transform.up *chngPvt) , fwd1 * length, Color.red);
        Debug.DrawRay(trns2.position + (transform.up * chngPvt), fwd2 * length, Color.red);

        // Only the nearest collider counts, so a wall between ray start and player keeps this
        // false.
        if (Physics.Raycast(transform.position + transform.up * chngPvt, fwd * length, out hit, length))
        {
            if (hit.collider.CompareTag("Player"))
            {
                
                playerHit = true;
             
            }
            else
            {
                playerHit = false;
                
            }
        }
        else
        {
            playerHit = false;
           
        }

        if (Physics.Raycast(trns2.position + (trns2.up * chngPvt), fwd2 * length, out hit2, length))
        {
            if (hit2.collider.CompareTag("Player"))
            { 
                playerHit2 = true;
            }
            else
            {
                playerHit2 = false;
            }
        }
        else
        {
            playerHit2 = false;
        }
        if (Physics.Raycast(trns1.position + (trns1.up * chngPvt), fwd1 * length, out hit1, length))
        {
            if (hit1.collider.CompareTag("Player"))
            {
                playerHit1 = true;
            }
            else
            {
                playerHit1 = false;
            }
        }
        else
        {
            playerHit1 = false;
        }
        // One ray suffices; e.g. only trns2's ray hitting the player still sets RayFlg true.
        if(playerHit == true || playerHit2 == true || playerHit1 == true)
        {
            RayFlg = true;
        }
        else
        {
            RayFlg = false;
        }
    }
}
