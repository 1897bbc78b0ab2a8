// The host: plays the Unity player's part. It builds the scenes and prefabs that the editor would have saved,
// then reads commands (load, click, drag, show) from standard input, one input step a line, and prints the scene.
using System;
using System.Globalization;
using UnityEngine;

public static class Host {
	public static void Main()
	{
		// Invariant culture makes float.TryParse read drag coordinates with a dot as the decimal
		// separator on any machine, and Show prints positions the same way.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Register();
		Application.LoadLevel("main");
		string line;
		// Reading ends at the end of input, or once Application.Quit has set Player.quit, which is
		// checked before each line.
		while(!Player.quit && (line = Console.ReadLine()) != null)
		{
			Run(line);
		}
	}

	public static void Run(string line)
	{
		// The second word is looked up as an object before the command is chosen, so an unknown
		// name can be reported. Every line, matched or not, ends with Player.Step, so new
		// behaviours start and trigger messages go out after each input step.
		string[] w = line.Split(new[] {' '}, StringSplitOptions.RemoveEmptyEntries);
		GameObject target = w.Length > 1 ? GameObject.Find(w[1]) : null;
		float x, y;
		if(w.Length == 2 && w[0] == "load")
		{
			Application.LoadLevel(w[1]);
		}
		else if(w.Length == 1 && w[0] == "show")
		{
			Show();
		}
		else if(w.Length == 2 && w[0] == "click" && target != null)
		{
			Player.Mouse(target, "OnMouseDown");
		}
		else if(w.Length == 4 && w[0] == "drag" && target != null && float.TryParse(w[2], out x) && float.TryParse(w[3], out y))
		{
			// The drag begins with the mouse on the object's own position, so a script that keeps
			// the grab offset, as DragDrop does, gets zero and the object lands exactly on x, y.
			Input.mousePosition = target.transform.position;
			Player.Mouse(target, "OnMouseDown");
			Input.mousePosition = new Vector3(x, y, 0);
			Player.Mouse(target, "OnMouseDrag");
			Player.Mouse(target, "OnMouseUp");
		}
		else if(w.Length > 0)
		{
			// Reached only when nothing matched: a missing object is named, any other line (such
			// as one with the wrong word count) is echoed, and an empty line prints nothing.
			Console.WriteLine(w.Length > 1 && target == null ? "no object " + w[1] : "unknown command: " + line);
		}
		Player.Step();
	}

	static void Show()
	{
		foreach(GameObject o in Player.objects)
		{
			Renderer r = o.renderer;
			Collider2D c = o.collider2D;
			Console.WriteLine(o.name + " [" + o.tag + "] at " + o.transform.position
				+ (r == null ? "" : (r.enabled ? ", shows " : ", hidden: ") + Shown(r))
				+ (c == null ? "" : c.enabled ? ", collider on" : ", collider off"));
		}
	}

	/// <summary>
	/// An unnamed sprite or texture, such as one made in code, is shown by its pixel size, as
	/// 1000x1000.
	/// </summary>
	static string Shown(Renderer r)
	{
		SpriteRenderer sr = r as SpriteRenderer;
		if(sr != null)
		{
			return sr.sprite == null ? "nothing" : sr.sprite.name != "" ? sr.sprite.name : sr.sprite.textureRect.width + "x" + sr.sprite.textureRect.height;
		}
		Texture t = r.material.mainTexture;
		return t == null ? "nothing" : t.name != "" ? t.name : t.width + "x" + t.height;
	}

	// The scenes and prefabs, as the editor would have saved them.
	public static void Register()
	{
		// Each builder runs inside Application.LoadLevel after the old objects are cleared.
		// Creation order is the order in which Step starts behaviours and Show lists objects.
		Player.scenes["main"] = () => {
			new GameObject("start_values").AddComponent<StartValues>();
			int[] levels = {2, 3, 4, 5, 8, 10};
			for(int k = 0; k < levels.Length; k++)
			{
				Button<SpriteRenderer>("level" + (k + 1), 2f * k - 7, -3.5f).AddComponent<select_level>().level = levels[k];
			}
			new GameObject("theme_images").AddComponent<LoadThemeImages>();
			Button<SpriteRenderer>("quit_button", 7, -3.5f).AddComponent<QuitGame>();
			Make<MeshRenderer>("loading_icon", 0, 0, 1).renderer.enabled = false;
		};
		Player.scenes["game"] = () => {
			Make<MeshRenderer>("PuzzleImage", -2.5f, 0, 5.5f);
			Make<SpriteRenderer>("win_sprite", 0, 0, 1);
			Make<MeshRenderer>("loading_icon", 0, 0, 1).renderer.enabled = false;
			Button<SpriteRenderer>("start_button", 6, -3.5f).AddComponent<LoadPuzzle>();
			Button<SpriteRenderer>("back_button", -7, 4).AddComponent<back_to_main>();
			Button<SpriteRenderer>("theme_button", -5, 4).AddComponent<back_to_theme>();
		};
		Player.scenes["crop_image"] = () => {
			Make<MeshRenderer>("PuzzleImageOriginal", 6, 3, 2);
			Make<MeshRenderer>("PuzzleImage", -2.5f, 0, 5.5f);
			new GameObject("crop_image").AddComponent<CropImage>();
		};
		Player.scenes["crop_sprite"] = () => {
			GameObject picture = Make<SpriteRenderer>("PuzzleSprite", -5, -5, 1);
			picture.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("puzzles/puzzle1", typeof(Sprite));
			CropSprite crop = new GameObject("crop_sprite").AddComponent<CropSprite>();
			crop.spriteToCrop = picture;
			crop.location_sprite = (Sprite)Resources.Load("images/3x3", typeof(Sprite));
		};
		// Prefab takes each of these out of the scene, and Resources.Load then returns it by its
		// path before looking for a PNG.
		Player.Prefab("prefabs/piece_prefab", Button<MeshRenderer>("piece_prefab", 0, 0));
		Player.Prefab("prefabs/location_prefab", Make<MeshRenderer>("location_prefab", 0, 0, 1));
		GameObject image_button = Button<MeshRenderer>("puzzle_image_button_prefab", 0, 0);
		image_button.AddComponent<select_puzzle>();
		image_button.tag = "puzzle_piece";
		Player.Prefab("prefabs/puzzle_image_button_prefab", image_button);
	}

	static GameObject Make<R>(string name, float x, float y, float size) where R : Renderer
	{
		GameObject o = new GameObject(name);
		o.AddComponent<R>();
		o.transform.position = new Vector3(x, y, 0);
		o.transform.localScale = new Vector3(size, size, 1);
		return o;
	}

	static GameObject Button<R>(string name, float x, float y) where R : Renderer
	{
		GameObject o = Make<R>(name, x, y, 1);
		// The unit box collider is what lets Player.Mouse deliver mouse messages to the object.
		o.AddComponent<BoxCollider2D>();
		return o;
	}
}
