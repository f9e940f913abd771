using UnityEngine;

public class Loading : MonoBehaviour
{
	//the scene to open, set by the page that loads this scene
	public static string nextlevel;

	void Start()
	{
		Debug.Log("Loading " + nextlevel);
		Application.LoadLevel(nextlevel);
	}
}
