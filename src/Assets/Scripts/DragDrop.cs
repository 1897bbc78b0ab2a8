/*
 * Drags a puzzle piece with the mouse and, when it is released within half a piece of its own
 * board cell, snaps it to that cell's centre. Each snap counts GlobalValues.remaining_pieces down,
 * and the snap that reaches zero moves the win sprite over the board and raises the saved level to
 * the entry after the selected one in levels.
 */
using UnityEngine;
using System;

public class DragDrop : MonoBehaviour {
	private static int[] levels = {2, 3, 4, 5, 8, 10};
	private Vector3 offset;

	void OnMouseDown()
	{
		offset = transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
	}

	void OnMouseDrag()
	{
		Vector3 mouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		transform.position = new Vector3(mouse.x + offset.x, mouse.y + offset.y, transform.position.z);
	}

	void OnMouseUp()
	{
		GameObject board = GameObject.Find("PuzzleImage");
		if(board == null)
		{
			return;
		}
		//piece i_j: row i from the bottom, column j from the left; a cell is the size of the piece
		string[] cell = gameObject.tag.Split('_');
		Bounds b = board.renderer.bounds;
		Vector3 size = renderer.bounds.size;
		Vector3 p = transform.position;
		float x = b.center.x - b.size.x / 2 + size.x * (int.Parse(cell[1]) + 0.5f);
		float y = b.center.y - b.size.y / 2 + size.y * (int.Parse(cell[0]) + 0.5f);
		if(Mathf.Abs(p.x - x) > size.x / 2 || Mathf.Abs(p.y - y) > size.y / 2)
		{
			return;
		}
		transform.position = new Vector3(x, y, p.z);
		// With the collider off, no further mouse messages reach the piece, so it cannot be moved
		// or counted a second time.
		collider2D.enabled = false;
		GlobalValues.remaining_pieces--;
		if(GlobalValues.remaining_pieces == 0)
		{
			GameObject.Find("win_sprite").transform.position = new Vector3(b.center.x, b.center.y, p.z - 1);
			//unlock the next level
			int next = Array.IndexOf(levels, GlobalValues.selected_level) + 1;
			if(next < levels.Length && levels[next] > PlayerPrefs.GetInt("saved_level", 2))
			{
				PlayerPrefs.SetInt("saved_level", levels[next]);
			}
		}
	}
}
