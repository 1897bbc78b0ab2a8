/*
 * Slices the sprite on spriteToCrop into a 3×3 grid with Sprite.Create over the same texture, so
 * no pixels are copied. For each cell it builds a slot object with a BoxCollider2D and
 * location_sprite drawn behind, and a piece with a SpriteRenderer, DragDrop, CollisionCheck, a
 * gravity-free Rigidbody2D and a trigger collider. Slot and piece share an "i_j" tag so
 * CollisionCheck can match a piece to its own slot. Debug logs report sprite bounds before and
 * after slicing.
 */
using UnityEngine;

public class CropSprite : MonoBehaviour {
	public GameObject spriteToCrop;
	public Transform pieceprefab;
	public Sprite location_sprite;
	private int i=0;
	private int j=0;
	private float piece_width;
	private float piece_height;
	private int piece_count=3;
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
		SpriteRenderer sr =spriteToCrop.GetComponent<SpriteRenderer> ();
		Sprite s = sr.sprite;
		Texture2D t= s.texture;
		Rect textureRect=spriteToCrop.GetComponent<SpriteRenderer> ().sprite.textureRect;
		int piece_scale=100;
		Debug.Log("x-before: "+sr.bounds.size.x);
		Debug.Log ("y-before: "+sr.bounds.size.y);
		
		
		Rect r=textureRect;

		Debug.Log (r.width+" - "+r.height);
		Debug.Log (r.x+" - "+r.y);
		// Sizes are in texture pixels: a 300×300 rect gives 100×100 pieces, which at piece_scale
		// 100 pixels per unit are 1×1 world units.
		piece_width=textureRect.width/piece_count;
		piece_height=textureRect.height/piece_count;
		for(int i=0;i<piece_count;i++)
		{
			for(int j=0;j<piece_count;j++)
			{
				r.width=piece_width;
				r.height=piece_height;
				// Offsets start at texture origin 0,0 rather than textureRect.x and y, so they
				// match the sprite only when it begins at the texture corner.
				r.x=piece_width*i;
				r.y=piece_height*(j);
				Debug.Log("rectx_y: "+r.x+" "+r.y);
				// The Sprite.Create pivot is relative to the rect, so (i,j) places it i piece
				// widths right and j heights up from the cell's lower-left corner.
				Sprite s2=Sprite.Create(t, r, new Vector2(i,j), piece_scale);
				locations[i,j]=new GameObject("location_"+i.ToString()+"_"+j.ToString());
				locations[i,j].tag=i.ToString()+"_"+j.ToString();
				BoxCollider2D location_col=locations[i,j].AddComponent<BoxCollider2D>();
				// Pixel size divided by piece_scale gives the collider size in world units.
				location_col.size=new Vector2(piece_width/piece_scale,piece_height/piece_scale);
				SpriteRenderer lsr=locations[i,j].AddComponent<SpriteRenderer>();
				// Order -1 draws the slot behind pieces at the default order 0.
				lsr.sortingOrder=-1;
				lsr.sprite=location_sprite;
				// Slots are laid out 4 world units apart in both directions.
				locations[i,j].transform.position=new Vector2(4*i,4*j);
				pieces[i,j]=new GameObject("piece_"+i.ToString()+"_"+j.ToString());
				pieces[i,j].tag=i.ToString()+"_"+j.ToString();

				SpriteRenderer psr=pieces[i,j].AddComponent<SpriteRenderer>();
				pieces[i,j].AddComponent("DragDrop");
				pieces[i,j].AddComponent("CollisionCheck");
				Rigidbody2D rb2d=pieces[i,j].AddComponent<Rigidbody2D>();
				// Trigger messages need a Rigidbody2D on one of the two objects; gravity 0 keeps
				// the piece from falling.
				rb2d.gravityScale=0;
				BoxCollider2D col=pieces[i,j].AddComponent<BoxCollider2D>();
				col.isTrigger=true;
				col.size=new Vector2(piece_width/piece_scale,piece_height/piece_scale);
				// For i=1, j=0 and 1-unit pieces the center is (-3.5, 0.5), offset by the same
				// 4-unit step used between slots.
				col.center=new Vector2((piece_width/piece_scale)/2-(4*i),(piece_height/piece_scale)/2-(4*j));
				
				// Every piece starts stacked at (-10,0,0).
				pieces[i,j].transform.position=new Vector3(-10,0,0);
				
				psr.sprite=s2;
				Debug.Log("x-after: "+psr.bounds.size.x);
				Debug.Log ("y-after: "+psr.bounds.size.y);
				
  
            }
        
		}
		
	}
}
