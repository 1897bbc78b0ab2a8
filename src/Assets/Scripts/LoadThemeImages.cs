/*
 * Builds the puzzle picker by loading every small texture of the current theme, then spawning
 * image_count button prefabs named and textured after them. It then places six objects tagged
 * puzzle_piece in two rows of three.
 */
using UnityEngine;
using System;

public class LoadThemeImages : MonoBehaviour {
	private Texture2D[] all_textures;
	// Use this for initialization
	void Start () {
		// LoadAll must return at least image_count textures, or the loop goes out of range.
		all_textures = Array.ConvertAll(Resources.LoadAll("puzzles/"+GlobalValues.theme_name+"/small", typeof(Texture2D))
		                 , o => (Texture2D)o );
		for(int i = 0; i<GlobalValues.image_count;i++)
		{
			GameObject button = Instantiate(Resources.Load("prefabs/puzzle_image_button_prefab")) as GameObject;
			// The button's name holds the image name that select_puzzle reads when clicked.
			button.name=all_textures[i].name;
			button.renderer.material.mainTexture=all_textures[i];
		}
		// Indexes 0 to 5 need at least six tagged objects; the rows are at y 1.5 and -1, the
		// columns at x 1, 4 and 7.
		GameObject[] buttons = GameObject.FindGameObjectsWithTag("puzzle_piece");
		buttons[0].transform.position = new Vector3(1f,1.5f,-1);
		buttons[1].transform.position = new Vector3(4f,1.5f,-1);
		buttons[2].transform.position = new Vector3(7f,1.5f,-1);
		buttons[3].transform.position = new Vector3(1f,-1f,-1);
		buttons[4].transform.position = new Vector3(4f,-1f,-1);
		buttons[5].transform.position = new Vector3(7f,-1f,-1);
	}

}
