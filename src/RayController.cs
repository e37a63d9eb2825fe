using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



/// <summary>
/// Casts three forward rays, from this transform, trns1 and trns2, and sets RayFlg when any of them
/// hits a collider tagged "Player".
/// </summary>
public class RayController : MonoBehaviour
{
    public float length;
    public float chngPvt;
    public bool RayFlg;
    public Transform trns1;
    public Transform trns2;
    RaycastHit hit;
    RaycastHit hit1;
    RaycastHit hit2;
    bool flg1;
    bool flg2;
    bool flg3;

    public void Start()
    {
      
    }

    void Update()
    {
        var fwd = transform.TransformDirection(Vector3.forward);
        var fwd1 = trns1.TransformDirection(Vector3.forward);
        var fwd2 = trns2.TransformDirection(Vector3.forward);

        Debug.DrawRay(transform.position + transform.up * chngPvt, fwd * length, Color.red);
        Debug.DrawRay(trns1.position + (transform.up *chngPvt) , fwd1 * length, Color.red);
        Debug.DrawRay(trns2.position + (transform.up * chngPvt), fwd2 * length, Color.red);

        // Only the first collider along the ray is tested, so anything untagged in front of the
        // player keeps its flag false.
        if (Physics.Raycast(transform.position + transform.up * chngPvt, fwd * length, out hit, length))
        {
            if (hit.collider.CompareTag("Player"))
            {
                
                flg1 = true;
             
            }
            else
            {
                flg1 = false;
                
            }
        }
        else
        {
            flg1 = false;
           
        }

        if (Physics.Raycast(trns2.position + (trns2.up * chngPvt), fwd2 * length, out hit2, length))
        {
            if (hit2.collider.CompareTag("Player"))
            { 
                flg2 = true;
            }
            else
            {
                flg2 = false;
            }
        }
        else
        {
            flg2 = false;
        }
        if (Physics.Raycast(trns1.position + (trns1.up * chngPvt), fwd1 * length, out hit1, length))
        {
            if (hit1.collider.CompareTag("Player"))
            {
                flg3 = true;
            }
            else
            {
                flg3 = false;
            }
        }
        else
        {
            flg3 = false;
        }
        // All flags are recomputed every frame, so RayFlg reflects only the current frame's casts.
        if(flg1 == true || flg2 == true || flg3 == true)
        {
            RayFlg = true;
        }
        else
        {
            RayFlg = false;
        }
    }
}


/// <summary>
/// Spins the object about one axis each frame.
/// </summary>
public class Rotatiion : MonoBehaviour
{
    public bool rotateX;
    public bool rotateY;
    public bool rotateZ;
    public float speed = 1f;

    void Start()
    {
    }

    void Update()
    {
        // Speed is reassigned every frame, so a value set in the inspector is overridden.
        if(GlobalScripts.SlOWEnv == false)
        {
            speed = 5f;
        }
        if (GlobalScripts.SlOWEnv == true)
        {
            speed = 1.5f;
        }

        // Only one axis turns: X takes priority over Y, and Y over Z.
        if (rotateX == true)
        {
            // The angle is in degrees per frame and is not scaled by Time.deltaTime, so at 60 fps
            // 5 gives 300 degrees per second.
            transform.Rotate(speed, 0, 0);
        }
        else if(rotateY == true)
        {
            transform.Rotate(0, speed, 0);
        }
        else if (rotateZ == true)
        {
            transform.Rotate(0, 0,  speed);
        }

    }
}

/// <summary>
/// Enables or disables level-specific scene objects once, when the scene starts.
/// </summary>
public class EnvManager : MonoBehaviour
{
    public GameObject[] Level4Env;
    public GameObject[] Level5Env;
    public GameObject[] Level6Env;
    public GameObject[] Level7Env;
    public GameObject[] Level7EnvFalse;
    public GameObject[] Level8Env;
    public GameObject[] Level8EnvFalse;
    public GameObject[] Level9Env;
    public GameObject[] Level9EnvFalse;
    public GameObject[] Level10Env;

    void Start()
    {
        // CurrLevelIndex is zero-based: index 3 selects Level4Env, and index 9 selects Level10Env.
        if (GlobalScripts.CurrLevelIndex == 3)
        {
            for (int i = 0; i < Level4Env.Length; i++)
            {
                Level4Env[i].SetActive(true);
            }

        }

        if (GlobalScripts.CurrLevelIndex == 4)
        {
            for (int i = 0; i < Level5Env.Length; i++)
            {
                Level5Env[i].SetActive(true);
            }

        }

        if (GlobalScripts.CurrLevelIndex == 5)
        {
            for (int i = 0; i < Level6Env.Length; i++)
            {
                Level6Env[i].SetActive(true);
            }

        }
        if (GlobalScripts.CurrLevelIndex == 6)
        {
            for (int i = 0; i < Level7Env.Length; i++)
            {
                Level7Env[i].SetActive(true);
            }
            for (int i = 0; i < Level7EnvFalse.Length; i++)
            {
                Level7EnvFalse[i].SetActive(false);
            }
        }
        if (GlobalScripts.CurrLevelIndex == 7)
        {
            for (int i = 0; i < Level8Env.Length; i++)
            {
                Level8Env[i].SetActive(true);
            }
            for (int i = 0; i < Level8EnvFalse.Length; i++)
            {
                Level8EnvFalse[i].SetActive(false);
            }
        }
        if (GlobalScripts.CurrLevelIndex == 8)
        {
            for (int i = 0; i < Level9Env.Length; i++)
            {
                Level9Env[i].SetActive(true);
            }
            for (int i = 0; i < Level9EnvFalse.Length; i++)
            {
                Level9EnvFalse[i].SetActive(false);
            }
        }
        if (GlobalScripts.CurrLevelIndex == 9)
        {
            for (int i = 0; i < Level10Env.Length; i++)
            {
                Level10Env[i].SetActive(true);
            }
            
        }
    }
}
