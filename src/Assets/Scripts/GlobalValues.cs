/*
 * Static state shared between scenes: the chosen level, image and theme, the remaining piece count
 * and link strings. Static fields outlive scene loads, so one scene's choice is read by the next.
 * It also offers an in-place array shuffle.
 */
using UnityEngine;
using System;

public static class GlobalValues {
	public static int selected_level;
	public static string selected_image;
	public static int remaining_pieces;
	public static bool game_start_sound = true;
	public static AudioClip button_sound;
	public static string rate_url;
	public static string share_url;
	public static string theme_name;
	public static int image_count;
	public static string fruitsvegs_url;
	public static string clothes_url;
	public static string animals_url;
	public static string vehicles_url;
	public static string cartoons_url;

	public static string facebook_url;
	public static string google_url;
	public static string pinterest_url;
	public static string linkedin_url;
	public static string twitter_url;
	/// <summary>
	/// One shared instance lets successive shuffles continue a single random sequence instead of
	/// creating a new seeded generator each call.
	/// </summary>
	private static System.Random _random = new System.Random();

	public static void Shuffle<T>(T[] array)
	{
		var random = _random;
		// Fisher–Yates from the end: each step swaps index i-1 with a random index in 0..i-1,
		// which may be itself; length 3 fills index 2, then index 1. Arrays of length 0 or 1 stay
		// unchanged.
		for (int i = array.Length; i > 1; i--)
		{
			// Pick random element to swap.
			int j = random.Next(i); // 0 <= j <= i-1
			// Swap.
			T tmp = array[j];
			array[j] = array[i - 1];
			array[i - 1] = tmp;
		}
	}



}
