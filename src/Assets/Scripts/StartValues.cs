using UnityEngine;

/// <summary>
/// Sets shared values at startup and unlocks level buttons up to the saved level.
/// </summary>
public class StartValues : MonoBehaviour {
	private Sprite button_sprite;
	// Use this for initialization
	void Start () {
		GlobalValues.rate_url = "market://details?id=com.zalsazo.cars_puzzles_kids";
		GlobalValues.share_url = "https://play.google.com/store/apps/details?id=com.zalsazo.cars_puzzles_kids";

		// This default is overwritten below by the saved level.
		GlobalValues.selected_level=2;
		GlobalValues.theme_name = "istanbul";
		GlobalValues.image_count = 6;
		// Each share link appends share_url, so share_url must be set before these lines.
		GlobalValues.facebook_url = "http://api.addthis.com/oexchange/0.8/forward/facebook/offer?url="+GlobalValues.share_url;
		GlobalValues.twitter_url = "http://api.addthis.com/oexchange/0.8/forward/twitter/offer?url="+GlobalValues.share_url;
		GlobalValues.linkedin_url = "http://api.addthis.com/oexchange/0.8/forward/linkedin/offer?url="+GlobalValues.share_url;
		GlobalValues.google_url = "http://api.addthis.com/oexchange/0.8/forward/googleplus/offer?url="+GlobalValues.share_url;
		GlobalValues.pinterest_url = "http://api.addthis.com/oexchange/0.8/forward/pinterest/offer?url="+GlobalValues.share_url;

		// Falls back to 2, the first level, when nothing was saved.
		GlobalValues.selected_level = PlayerPrefs.GetInt ("saved_level", 2);
		Debug.Log ("selected_level_from_prefs:" + GlobalValues.selected_level);
		// Levels are stored as grid sizes: 2, 3, 4, 5, 8 and 10 map to buttons level1 to level6.
		// Cases don't fall through, so each one repeats the sprites of all lower levels. Any other
		// saved value matches no case and leaves the buttons as the scene set them.
		switch (GlobalValues.selected_level)
		{
		case 2:
			//set unlocked levels to unlocked buttons
			button_sprite= (Sprite)Resources.Load("images/buttons/level1", typeof(Sprite));
			GameObject.Find("level1").GetComponent<SpriteRenderer>().sprite = button_sprite;
			//lock all other levels
			GameObject.Find ("level2").collider2D.enabled = false;
			// Disabling a button's collider stops its OnMouseDown, which keeps that level locked.
			GameObject.Find ("level3").collider2D.enabled = false;
			GameObject.Find ("level4").collider2D.enabled = false;
			GameObject.Find ("level5").collider2D.enabled = false;
			GameObject.Find ("level6").collider2D.enabled = false;
			break;
		case 3:
			//set unlocked levels to unlocked buttons
			button_sprite= (Sprite)Resources.Load("images/buttons/level1", typeof(Sprite));
			GameObject.Find("level1").GetComponent<SpriteRenderer>().sprite = button_sprite;

			//set unlocked levels to unlocked buttons
			button_sprite= (Sprite)Resources.Load("images/buttons/level2", typeof(Sprite));
			GameObject.Find("level2").GetComponent<SpriteRenderer>().sprite = button_sprite;
			//lock all other levels
			GameObject.Find ("level3").collider2D.enabled = false;
			GameObject.Find ("level4").collider2D.enabled = false;
			GameObject.Find ("level5").collider2D.enabled = false;
			GameObject.Find ("level6").collider2D.enabled = false;
			break;
		case 4:
			//set unlocked levels to unlocked buttons
			button_sprite= (Sprite)Resources.Load("images/buttons/level1", typeof(Sprite));
			GameObject.Find("level1").GetComponent<SpriteRenderer>().sprite = button_sprite;
			
			//set unlocked levels to unlocked buttons
			button_sprite= (Sprite)Resources.Load("images/buttons/level2", typeof(Sprite));
			GameObject.Find("level2").GetComponent<SpriteRenderer>().sprite = button_sprite;
			
			//set unlocked levels to unlocked buttons
			button_sprite= (Sprite)Resources.Load("images/buttons/level3", typeof(Sprite));
			GameObject.Find("level3").GetComponent<SpriteRenderer>().sprite = button_sprite;
			//lock all other levels
			GameObject.Find ("level4").collider2D.enabled = false;
			GameObject.Find ("level5").collider2D.enabled = false;
			GameObject.Find ("level6").collider2D.enabled = false;
			break;
		case 5:
			//set unlocked levels to unlocked buttons
			button_sprite= (Sprite)Resources.Load("images/buttons/level1", typeof(Sprite));
			GameObject.Find("level1").GetComponent<SpriteRenderer>().sprite = button_sprite;
			
			//set unlocked levels to unlocked buttons
			button_sprite= (Sprite)Resources.Load("images/buttons/level2", typeof(Sprite));
			GameObject.Find("level2").GetComponent<SpriteRenderer>().sprite = button_sprite;
			
			//set unlocked levels to unlocked buttons
			button_sprite= (Sprite)Resources.Load("images/buttons/level3", typeof(Sprite));
			GameObject.Find("level3").GetComponent<SpriteRenderer>().sprite = button_sprite;
			
			//set unlocked levels to unlocked buttons
			button_sprite= (Sprite)Resources.Load("images/buttons/level4", typeof(Sprite));
			GameObject.Find("level4").GetComponent<SpriteRenderer>().sprite = button_sprite;

			//lock all other levels
			GameObject.Find ("level5").collider2D.enabled = false;
			GameObject.Find ("level6").collider2D.enabled = false;
			break;
		case 8:
			//set unlocked levels to unlocked buttons
			button_sprite= (Sprite)Resources.Load("images/buttons/level1", typeof(Sprite));
			GameObject.Find("level1").GetComponent<SpriteRenderer>().sprite = button_sprite;
			
			//set unlocked levels to unlocked buttons
			button_sprite= (Sprite)Resources.Load("images/buttons/level2", typeof(Sprite));
			GameObject.Find("level2").GetComponent<SpriteRenderer>().sprite = button_sprite;
			
			//set unlocked levels to unlocked buttons
			button_sprite= (Sprite)Resources.Load("images/buttons/level3", typeof(Sprite));
			GameObject.Find("level3").GetComponent<SpriteRenderer>().sprite = button_sprite;
			
			//set unlocked levels to unlocked buttons
			button_sprite= (Sprite)Resources.Load("images/buttons/level4", typeof(Sprite));
			GameObject.Find("level4").GetComponent<SpriteRenderer>().sprite = button_sprite;

			//set unlocked levels to unlocked buttons
			button_sprite= (Sprite)Resources.Load("images/buttons/level5", typeof(Sprite));
			GameObject.Find("level5").GetComponent<SpriteRenderer>().sprite = button_sprite;

			//lock all other levels
			GameObject.Find ("level6").collider2D.enabled = false;
			break;
		case 10:
			//set unlocked levels to unlocked buttons
			button_sprite= (Sprite)Resources.Load("images/buttons/level1", typeof(Sprite));
			GameObject.Find("level1").GetComponent<SpriteRenderer>().sprite = button_sprite;
			
			//set unlocked levels to unlocked buttons
			button_sprite= (Sprite)Resources.Load("images/buttons/level2", typeof(Sprite));
			GameObject.Find("level2").GetComponent<SpriteRenderer>().sprite = button_sprite;
			
			//set unlocked levels to unlocked buttons
			button_sprite= (Sprite)Resources.Load("images/buttons/level3", typeof(Sprite));
			GameObject.Find("level3").GetComponent<SpriteRenderer>().sprite = button_sprite;
			
			//set unlocked levels to unlocked buttons
			button_sprite= (Sprite)Resources.Load("images/buttons/level4", typeof(Sprite));
			GameObject.Find("level4").GetComponent<SpriteRenderer>().sprite = button_sprite;
			
			//set unlocked levels to unlocked buttons
			button_sprite= (Sprite)Resources.Load("images/buttons/level5", typeof(Sprite));
			GameObject.Find("level5").GetComponent<SpriteRenderer>().sprite = button_sprite;

			//set unlocked levels to unlocked buttons
			button_sprite= (Sprite)Resources.Load("images/buttons/level6", typeof(Sprite));
			GameObject.Find("level6").GetComponent<SpriteRenderer>().sprite = button_sprite;
			// The largest level unlocks all six buttons and locks none.
			break;
		}
	}
}
