/*
 * Clicking stores this button's level as the grid size and loads the game scene.
 */
using UnityEngine;

public class select_level : MonoBehaviour {
	public int level;
	void OnMouseDown()
	{
		GlobalValues.selected_level = level;
		GameObject.Find ("loading_icon").renderer.enabled = true;
		Application.LoadLevel("game");
	}
}
