/*
 * Clicking shows the loading icon, then loads the scene named main.
 */
using UnityEngine;

public class back_to_main : MonoBehaviour {
	void OnMouseDown()
	{
		GameObject.Find ("loading_icon").renderer.enabled = true;
		Application.LoadLevel("main");
	}
}
