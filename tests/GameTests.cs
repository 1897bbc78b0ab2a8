/*
 * Drives the game through Host.Run and the engine stubs, capturing what the console prints and
 * checking scene objects, GlobalValues and the prefs file. Scenes and prefabs are registered once,
 * by the static constructor, while each test instance gets a fresh empty prefs file. The shared
 * Player scene lasts until the next scene load replaces it. Tests run one at a time because
 * Player, GlobalValues, the console and the environment variable belong to the whole process.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the game through the host's scenes and commands, with its own saved prefs.
public class GameTests {
	static GameTests()
	{
		Host.Register();
	}

	public GameTests()
	{
		// GetTempFileName creates an empty file, which PlayerPrefs reads as holding no keys, so
		// GetInt returns its default until a test saves a level.
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.GetTempFileName());
	}

	static string Capture(Action play)
	{
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(log);
		try
		{
			play();
		}
		finally
		{
			// Restoring in finally keeps a failing play from leaving later tests writing into this
			// log.
			Console.SetOut(console);
		}
		return log.ToString();
	}

	static string Run(params string[] lines)
	{
		return Capture(() => Array.ForEach(lines, Host.Run));
	}

	static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	static string Drag(GameObject piece, float x, float y)
	{
		return Run(FormattableString.Invariant($"drag {piece.name} {x} {y}"));
	}

	// The centre of the board's cell for piece i_j: column j from the left, row i from the bottom.
	static Vector3 Cell(GameObject piece)
	{
		Bounds board = Find("PuzzleImage").renderer.bounds;
		// The piece's scale stands for its size, which equals DragDrop's renderer.bounds.size for
		// a MeshRenderer piece, whose bounds are its scaled unit quad.
		float w = piece.transform.localScale.x, h = piece.transform.localScale.y;
		string[] ij = piece.tag.Split('_');
		return new Vector3(board.center.x - board.size.x / 2 + w * (int.Parse(ij[1]) + 0.5f), board.center.y - board.size.y / 2 + h * (int.Parse(ij[0]) + 0.5f), 0);
	}

	static void OpenLevel(int saved, string button)
	{
		PlayerPrefs.SetInt("saved_level", saved);
		Run("load main", "click " + button);
	}

	static void PlaceAll(int n)
	{
		for(int i = 0; i < n; i++)
			for(int j = 0; j < n; j++)
			{
				GameObject piece = Find("piece_" + i + "_" + j);
				Vector3 cell = Cell(piece);
				// A third of a piece off the centre is inside the half-piece snap margin, so the
				// piece must end exactly on the cell centre.
				Drag(piece, cell.x + piece.transform.localScale.x / 3, cell.y - piece.transform.localScale.y / 3);
				Assert.Equal(cell.x, piece.transform.position.x);
				Assert.Equal(cell.y, piece.transform.position.y);
			}
	}

	// x / 1000 in red, y / 1000 in green
	static Texture2D Pattern()
	{
		Texture2D picture = new Texture2D(1000, 1000);
		// Pixel k lies at column k % 1000 and row k / 1000 from the bottom; k = 2005 is column 5,
		// row 2, with red 0.005 and green 0.002.
		picture.SetPixels(Enumerable.Range(0, 1000000).Select(k => new Color(k % 1000 / 1000f, k / 1000 / 1000f, 0, 1)).ToArray());
		return picture;
	}

	static void AssertCut(int n)
	{
		int w = 1000 / n;
		for(int i = 0; i < n; i++)
			for(int j = 0; j < n; j++)
			{
				GameObject piece = Find("piece_" + i + "_" + j);
				Assert.Equal(i + "_" + j, piece.tag);
				Assert.NotNull(piece.GetComponent<DragDrop>());
				// Piece i_j is expected to hold the w-by-w block starting at picture column j * w
				// and row i * w; for n = 3, w = 333, so piece 1_2 starts at column 666, row 333.
				Color[] expected = Enumerable.Range(0, w * w).Select(k => new Color((j * w + k % w) / 1000f, (i * w + k / w) / 1000f, 0, 1)).ToArray();
				Assert.Equal(expected, ((Texture2D)piece.renderer.material.mainTexture).GetPixels(0, 0, w, w));
			}
		Assert.Equal(n + "x" + n, Find("PuzzleImage").renderer.material.mainTexture.name);
	}

	[Fact]
	public void ShuffleKeepsEveryNumberOnceInAnotherOrder()
	{
		int[] numbers = Enumerable.Range(0, 20).ToArray();
		GlobalValues.Shuffle(numbers);
		Assert.Equal(Enumerable.Range(0, 20), numbers.OrderBy(k => k));
		Assert.NotEqual(Enumerable.Range(0, 20), numbers);
	}

	[Fact]
	public void MainMenuUnlocksTheSavedLevels()
	{
		Run("load main");
		Assert.Equal("level1", Find("level1").GetComponent<SpriteRenderer>().sprite.name);
		Assert.All(Enumerable.Range(2, 5), k => Assert.False(Find("level" + k).collider2D.enabled));
		PlayerPrefs.SetInt("saved_level", 5);
		Run("load main", "click level5");
		Assert.Equal(new[] {"level1", "level2", "level3", "level4"}, Enumerable.Range(1, 4).Select(k => Find("level" + k).GetComponent<SpriteRenderer>().sprite.name));
		Assert.True(Find("level4").collider2D.enabled);
		Assert.False(Find("level5").collider2D.enabled || Find("level6").collider2D.enabled);
		Assert.False(Find("loading_icon").renderer.enabled);
		Assert.Null(Find("PuzzleImage"));
	}

	[Fact]
	public void LevelButtonOpensTheGame()
	{
		PlayerPrefs.SetInt("saved_level", 3);
		Run("load main");
		GameObject icon = Find("loading_icon");
		Run("click level2");
		Assert.True(icon.renderer.enabled);
		Assert.Equal(3, GlobalValues.selected_level);
		Assert.NotNull(Find("start_button"));
		Run("load main", "click level1");
		Assert.Equal(2, GlobalValues.selected_level);
	}

	[Fact]
	public void ThemePicturesAreButtons()
	{
		Run("load main");
		GameObject[] buttons = GameObject.FindGameObjectsWithTag("puzzle_piece");
		Assert.Equal(Enumerable.Range(1, 6).Select(k => "puzzle" + k), buttons.Select(b => b.name));
		Assert.All(buttons, b => Assert.Equal(b.name, b.renderer.material.mainTexture.name));
		Assert.Equal(new[] {new Vector3(1, 1.5f, -1), new Vector3(4, 1.5f, -1), new Vector3(7, 1.5f, -1), new Vector3(1, -1, -1), new Vector3(4, -1, -1), new Vector3(7, -1, -1)}, buttons.Select(b => b.transform.position));
		Assert.StartsWith("puzzle4" + Environment.NewLine, Run("click puzzle4"));
		Assert.NotNull(Find("start_button"));
	}

	[Fact]
	public void GameShowsTheLevelsPicture()
	{
		OpenLevel(3, "level2");
		Assert.Equal("puzzle2", Find("PuzzleImage").renderer.material.mainTexture.name);
		Assert.Equal(50, Find("win_sprite").transform.position.x);
		Assert.Equal(9, GlobalValues.remaining_pieces);
	}

	[Fact]
	public void StartButtonCutsThePicture()
	{
		OpenLevel(3, "level2");
		Find("PuzzleImage").renderer.material.mainTexture = Pattern();
		Run("click start_button");
		AssertCut(3);
		Vector3[] places = Player.objects.Where(o => o.name.StartsWith("piece_")).Select(o => o.transform.position).ToArray();
		Assert.Equal(9, places.Distinct().Count());
		Assert.All(places, p => Assert.True(p.x >= 4.8f));
	}

	[Fact]
	public void BackAndQuit()
	{
		Run("load main", "click level1");
		GameObject icon = Find("loading_icon");
		Run("click back_button");
		Assert.True(icon.renderer.enabled);
		Assert.NotNull(Find("level1"));
		Run("click level1", "click theme_button");
		Assert.NotNull(Find("level1"));
		// Main runs with these two input lines; the quit click sets Player.quit, so the loop stops
		// before show and no object line with level1 is printed.
		Console.SetIn(new StringReader("click quit_button\nshow\n"));
		string output = Capture(Host.Main);
		Assert.Contains("quitttt", output);
		Assert.DoesNotContain("level1", output);
	}

	[Fact]
	public void CropImageCutsEightByEight()
	{
		// Resources.Load checks Player.assets before any PNG, so the crop scene receives this
		// pattern instead of the file; finally removes it so later loads read the file again.
		Player.assets["puzzles/puzzle1"] = Pattern();
		try
		{
			Run("load crop_image");
		}
		finally
		{
			Player.assets.Remove("puzzles/puzzle1");
		}
		AssertCut(8);
		Assert.Equal(64, Player.objects.Count(o => o.name.StartsWith("location_")));
	}

	[Fact]
	public void PlacingEveryPieceWinsAndUnlocksTheNextLevel()
	{
		OpenLevel(2, "level1");
		Run("click start_button");
		GameObject piece = Find("piece_0_0");
		Vector3 other = Cell(Find("piece_0_1"));
		// The centre of cell 0_1 is a whole piece away from cell 0_0, beyond the half-piece
		// margin, so the piece stays where it was dropped and the count stays at 4.
		Drag(piece, other.x, other.y);
		Assert.Equal(other.x, piece.transform.position.x);
		Assert.Equal(4, GlobalValues.remaining_pieces);
		PlaceAll(1);
		// piece_0_0 has snapped and its collider is off, so this drag reaches no script and the
		// piece keeps its cell.
		Drag(piece, 6, 1);
		Assert.Equal(Cell(piece).x, piece.transform.position.x);
		Assert.Equal(3, GlobalValues.remaining_pieces);
		// All four pieces are dragged, but only the three still enabled count down, so the count
		// ends at zero.
		PlaceAll(2);
		Vector3 win = Find("win_sprite").transform.position;
		Assert.Equal(new[] {-2.5f, 0}, new[] {win.x, win.y});
		Assert.True(win.z < piece.transform.position.z);
		Run("load main");
		Assert.True(Find("level2").collider2D.enabled);
		Assert.Equal("level2", Find("level2").GetComponent<SpriteRenderer>().sprite.name);
	}

	[Theory]
	[InlineData(10, "level6", 10)]
	[InlineData(5, "level1", 2)]
	public void WinningNeverSavesALowerLevel(int saved, string button, int n)
	{
		OpenLevel(saved, button);
		Run("click start_button");
		PlaceAll(n);
		Assert.Equal(0, GlobalValues.remaining_pieces);
		Assert.Equal(saved, PlayerPrefs.GetInt("saved_level", 2));
	}

	[Fact]
	public void CropSpritePieceOverItsOwnLocationCollides()
	{
		Run("load crop_sprite");
		Assert.Equal(9, Player.objects.Count(o => o.name.StartsWith("piece_")));
		Assert.Equal(9, Player.objects.Count(o => o.name.StartsWith("location_")));
		BoxCollider2D own = (BoxCollider2D)Find("piece_1_1").collider2D, other = (BoxCollider2D)Find("piece_0_0").collider2D;
		// Player.Step at the end of the drag command sends OnTriggerEnter2D to each trigger pair
		// that has just come to overlap, and what the handlers print is what is checked.
		Assert.Contains("collisionn same", Drag(own.gameObject, 4 - own.center.x, 4 - own.center.y));
		Assert.DoesNotContain("collisionn same", Drag(other.gameObject, 8 - other.center.x, 8 - other.center.y));
	}
}
