/*
 * Clicking loads the main scene without showing a loading icon.
 */
using UnityEngine;

public class back_to_theme : MonoBehaviour {
	void OnMouseDown()
	{

		Application.LoadLevel("main");
	}
}
