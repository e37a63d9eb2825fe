using UnityEngine;

public class LoadingScropt : MonoBehaviour
{

	// Use this for initialization
	void Start () {
		// Clears the saved "Gun Pass" value before scene 3 loads in the background.
		PlayerPrefs.SetInt ("Gun Pass",0);
		Application.LoadLevelAsync (3);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}


}
