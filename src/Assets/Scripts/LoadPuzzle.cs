/*
 * Runs the game scene with selected_level as the grid size. Start chooses an image name for that
 * level, computes and shuffles one target position per piece, hides the win sprite, resets
 * remaining_pieces and shows the theme's large image. Clicking this object moves it away and calls
 * cropSprite. That method cuts the image into level×level textured pieces and places each one on a
 * shuffled position, then swaps PuzzleImage to a grid image. Array sizes are fixed from
 * selected_level when the component is constructed, so that value must be set before this scene
 * loads.
 */
using UnityEngine;
using System;

public class LoadPuzzle : MonoBehaviour {
	public GameObject ImageToCrop;
	private int i=0;
	private int j=0;
	private int z=0;
	private int piece_count;
	private float piece_width;
	private float piece_height;
	/// <summary>
	/// A selected_level of 0 at construction gives empty arrays.
	/// </summary>
	private GameObject[,] pieces=new GameObject[GlobalValues.selected_level,GlobalValues.selected_level];
	/// <summary>
	/// Holds one position per piece, level² entries in all.
	/// </summary>
	private Vector3[] locations=new Vector3[GlobalValues.selected_level*GlobalValues.selected_level];
	private void AssignLocations()
	{
		z = 0;
		float x_start;
		float y_start;
		float margin=0.0f;
		float margin_x=0.0f;
		float margin_y=0.0f;
		// Each supported level sets the grid's top-left start in world units; levels other than 2,
		// 3, 4, 5, 8 and 10 keep 0 for all three values.
		if(GlobalValues.selected_level==2)
		{
			margin_x=5.5f;
			margin_y=1.75f;
			margin=0.1f;
		}
		if(GlobalValues.selected_level==3)
		{
			margin_x=4.8f;
			margin_y=2.3f;
			margin=0.1f;
		}
		if(GlobalValues.selected_level==4)
		{
			margin_x=4.6f;
			margin_y=2.6f;
			margin=0.1f;
		}
		if(GlobalValues.selected_level==5)
		{
			margin_x=4.4f;
			margin_y=2.65f;
			margin=0.1f;
		}
		if(GlobalValues.selected_level==8)
		{
			margin_x=4.1f;
			margin_y=3f;
			margin=0.1f;
		}
		if(GlobalValues.selected_level==10)
		{
			margin_x=4f;
			margin_y=3f;
			margin=0.1f;
		}
		Bounds bounds = GameObject.Find("PuzzleImage").transform.renderer.bounds;

		Vector3 size = bounds.size;
		Debug.Log(size.x);
		// Row i moves y down and column j moves x right by one cell plus margin; with a
		// 4-unit-wide PuzzleImage, level 2 gives x 5.5 for j=0 and 5.5+2+0.1=7.6 for j=1.
		for(int i=0;i<GlobalValues.selected_level;i++)
		{

			if(i==0)
			{
				y_start=margin_y;
			}
			else
			{
				y_start=margin_y-GameObject.Find("PuzzleImage").transform.renderer.bounds.size.y/GlobalValues.selected_level*i-(i)*margin;
			}
			for(int j=0;j<GlobalValues.selected_level;j++)
			{
				if(j==0)
				{
					x_start=margin_x;
				}
				else
				{
				x_start=(margin_x)+(GameObject.Find("PuzzleImage").transform.renderer.bounds.size.x/GlobalValues.selected_level*j)+j*margin;
				}
				Debug.Log(i+" "+j+":"+x_start+" "+y_start);
				// Before the shuffle, index z equals i*level+j, and z -5 sets the pieces' depth.
				locations[z]=new Vector3(x_start,y_start,-5);
				z++;

			}
		}

		// cropSprite hands out positions in grid order, so shuffling here is what gives each piece
		// a random spot.
		GlobalValues.Shuffle<Vector3>(locations);
	}
	void Start () {
		piece_count = GlobalValues.selected_level;
		if(piece_count==2)
		{
			GlobalValues.selected_image = "puzzle1";
		}
		if(piece_count==3)
		{
			GlobalValues.selected_image = "puzzle2";
		}
		if(piece_count==4)
		{
			GlobalValues.selected_image = "puzzle3";
		}
		if(piece_count==5)
		{
			GlobalValues.selected_image = "puzzle4";
		}
		if(piece_count==8)
		{
			GlobalValues.selected_image = "puzzle5";
		}
		if(piece_count==10)
		{
			GlobalValues.selected_image = "puzzle6";
		}
		AssignLocations ();
		// x 50 moves the win sprite out of the play area.
		GameObject.Find ("win_sprite").transform.position = new Vector3 (50, 0, 0);
		// The counter restarts at the total piece count, e.g. 16 for level 4.
		GlobalValues.remaining_pieces = GlobalValues.selected_level * GlobalValues.selected_level;
		// selected_image was just chosen by level, replacing any name select_puzzle stored; level
		// 3 loads puzzles/<theme>/large/puzzle2.
		Texture2D tex1= (Texture2D)Resources.Load("puzzles/"+GlobalValues.theme_name+"/large/"+GlobalValues.selected_image, typeof(Texture2D));
		GameObject.Find("PuzzleImage").renderer.material.mainTexture = tex1;
	}

	void OnMouseDown()
	{
		Debug.Log ("game started");
		// Moves the clicked start object far away to (50,50,100).
		gameObject.transform.position = new Vector3 (50, 50, 100);
		GameObject.Find ("loading_icon").renderer.enabled = true;
		cropSprite ();
	}
	private void cropSprite()
	{
		GameObject.Find ("win_sprite").transform.position = new Vector3 (50, 0, 0);
		GlobalValues.remaining_pieces = GlobalValues.selected_level * GlobalValues.selected_level;
		GameObject.Find ("loading_icon").renderer.enabled = false;
		z = 0;
		// Integer division again: level 3 gives 333 and level 8 gives 125, so the image must be at
		// least 1000 pixels square.
		piece_width=1000/piece_count;
		piece_height=1000/piece_count;
		Texture2D tex1= (Texture2D)GameObject.Find("PuzzleImage").renderer.material.mainTexture;
		for(int i=0;i<piece_count;i++)
		{
			for(int j=0;j<piece_count;j++)
			{
				int xf=Mathf.FloorToInt(piece_width)*i;
				int yf=Mathf.FloorToInt(piece_height)*j;
				int fw=Mathf.FloorToInt(piece_width);
				int fh=Mathf.FloorToInt(piece_height);
				// As in the layout, the x offset comes from j and the y offset from i.
				Color[] c= tex1.GetPixels(yf,xf,fw,fh);
				Texture2D tex= new Texture2D(fw,fh);
				tex.SetPixels(c);
				tex.Apply();
				GameObject piece = Instantiate(Resources.Load("prefabs/piece_prefab")) as GameObject;
				piece.AddComponent("DragDrop");
				piece.transform.localScale=new Vector3(GameObject.Find("PuzzleImage").transform.localScale.x/piece_count,GameObject.Find("PuzzleImage").transform.localScale.y/piece_count,0.1f);
				piece.name="piece_"+i.ToString()+"_"+j.ToString();
				piece.tag=i.ToString()+"_"+j.ToString();
				piece.renderer.material.mainTexture=tex;
				piece.transform.position=new Vector3(UnityEngine.Random.Range(4,10),UnityEngine.Random.Range(-2,3),-5);
				// z walks locations in fill order, giving each piece a distinct shuffled slot;
				// this needs piece_count to still equal selected_level so the index stays below
				// level².
				piece.transform.position=locations[z];
				z++;
				
			}
			
		}
		
		// Level 4 loads "images/4x4".
		tex1= (Texture2D)Resources.Load("images/"+piece_count.ToString()+"x"+piece_count.ToString(), typeof(Texture2D));
		GameObject.Find("PuzzleImage").renderer.material.mainTexture = tex1;
		
	}
}
