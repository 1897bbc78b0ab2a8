using UnityEngine;

public class CollisionCheck : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Only objects with the same grid tag as this one are logged.
	/// </summary>
	void OnTriggerEnter2D (Collider2D col)
	{
		if(col.gameObject.tag==gameObject.tag)
		{
			Debug.Log("collisionn same");

		}
	}
}
