// Stand-in for the third-party UI kit's button component (not the real one): the level buttons
// carry it, and the menu reads only its object's name.
using UnityEngine;

public class UIButton : MonoBehaviour
{
}
