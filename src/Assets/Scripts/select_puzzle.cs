/*
 * Clicking stores this object's name as the chosen image, shows the loading icon and loads the
 * game scene.
 */
using UnityEngine;

public class select_puzzle : MonoBehaviour {
	void OnMouseDown()
	{
		GlobalValues.selected_image = gameObject.name;
		Debug.Log (GlobalValues.selected_image);
		GameObject.Find ("loading_icon").renderer.enabled = true;
		Application.LoadLevel("game");
	}
}
