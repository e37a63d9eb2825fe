/*
 * Spins its object each frame about the first enabled axis, checked in the order X, Y, Z.
 * GlobalScripts.SlOWEnv sets the step to 1.5 degrees a frame and otherwise 5, overwriting any
 * speed set before.
 */
using UnityEngine;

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
        if(GlobalScripts.SlOWEnv == false)
        {
            speed = 5f;
        }
        if (GlobalScripts.SlOWEnv == true)
        {
            speed = 1.5f;
        }

        if (rotateX == true)
        {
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
