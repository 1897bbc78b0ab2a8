/*
 * On start, loads one texture from Resources and shows it on PuzzleOriginal and PuzzleImage, then
 * cuts a 1000-pixel square of it into an 8×8 grid. Each cell becomes a piece from a prefab with
 * its own copied texture, a DragDrop component and a random position, paired with a location
 * prefab carrying the same "i_j" tag. Finally PuzzleImage is switched to the grid image matching
 * the piece count.
 */
using UnityEngine;
using System;

public class CropImage : MonoBehaviour {
	public GameObject ImageToCrop;
	private int i=0;
	private int j=0;
	private float piece_width;
	private float piece_height;
	private int piece_count=8;
	private GameObject[,] pieces=new GameObject[100,100];
	private GameObject[,] locations=new GameObject[100,100];

	// Use this for initialization
	void Start () {
		cropSprite();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void createPieces()
	{

	}
	void cropSprite()
	{
		// Integer division happens before the float assignment: 1000/8 gives 125, so 8 slices
		// cover exactly 1000 pixels; 3 would give 333 and leave the last pixel row and column out.
		piece_width=1000/piece_count;
		piece_height=1000/piece_count;
		Texture2D tex1= (Texture2D)Resources.Load("puzzles/puzzle1", typeof(Texture2D));
		GameObject.Find("PuzzleImageOriginal").renderer.material.mainTexture = tex1;
		GameObject.Find("PuzzleImage").renderer.material.mainTexture = tex1;

		for(int i=0;i<piece_count;i++)
		{
			for(int j=0;j<piece_count;j++)
			{
				int xf=Mathf.FloorToInt(piece_width)*i;
				int yf=Mathf.FloorToInt(piece_height)*j;
				int fw=Mathf.FloorToInt(piece_width);
				int fh=Mathf.FloorToInt(piece_height);
				GameObject location = Instantiate(Resources.Load("prefabs/location_prefab")) as GameObject;
				location.name="location_"+i.ToString()+"_"+j.ToString();
				// The piece created below gets the same "i_j" tag, which is what CollisionCheck
				// compares when two triggers meet; Unity throws if a tag is not defined in the
				// project.
				location.tag=i.ToString()+"_"+j.ToString();
				// The x offset comes from j and the y offset from i, so for i=1, j=2 at width 125
				// the block starts at x 250, y 125; the texture must be readable and at least 1000
				// pixels each side.
				Color[] c= tex1.GetPixels(yf,xf,fw,fh);
				Texture2D tex= new Texture2D(fw,fh);
				tex.SetPixels(c);
				tex.Apply();
				GameObject piece = Instantiate(Resources.Load("prefabs/piece_prefab")) as GameObject;
				piece.AddComponent("DragDrop");
				// Each piece takes 1/piece_count of the PuzzleImage scale so the full grid of
				// pieces matches that image's size.
				piece.transform.localScale=new Vector3(GameObject.Find("PuzzleImage").transform.localScale.x/piece_count,GameObject.Find("PuzzleImage").transform.localScale.y/piece_count,0.1f);
				piece.name="piece_"+i.ToString()+"_"+j.ToString();
				piece.tag=i.ToString()+"_"+j.ToString();
				piece.renderer.material.mainTexture=tex;
				// Integer Random.Range excludes its maximum, so x is 4 to 9 and y is -2 to 2.
				piece.transform.position=new Vector3(UnityEngine.Random.Range(4,10),UnityEngine.Random.Range(-2,3),0);

            }
        
		}
		
		// With 8 pieces this loads "images/8x8".
		tex1= (Texture2D)Resources.Load("images/"+piece_count.ToString()+"x"+piece_count.ToString(), typeof(Texture2D));
		GameObject.Find("PuzzleImage").renderer.material.mainTexture = tex1;
	}
}
