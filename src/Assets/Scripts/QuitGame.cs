/*
 * Clicking this object's collider logs a message and quits the application.
 */
using UnityEngine;

public class QuitGame : MonoBehaviour {
	void OnMouseDown()
	{
		Debug.Log ("quitttt");
		Application.Quit();
	}
}
