/*
 * Gives a debris piece a random sprite, size, spin and launch direction, then moves it on a
 * ballistic arc in unscaled time. It drops smoke puffs along the way and destroys itself after
 * three seconds.
 */
using UnityEngine;

public class Piece : MonoBehaviour {

	public GameObject Smoke;
	private int SmokeCountdown = 0;
	
	public Vector3 dir;
	public Vector3 position;

	private float Life = 3;
	private float spinSpeed = 0;

	// Use this for initialization
	void Start () 
	{
		dir.z = 0;
		dir.x = Interpolation.RandomFloatInRange(-1,1);
		// Launches upward at 1 to 3 units per second, with a sideways drift of -1 to 1.
		dir.y = Interpolation.RandomFloatInRange(1,3);
		// FastRandom.Next excludes its upper bound, so the names range from debris_1 to debris_4.
		GetComponent<tk2dSprite>().SpriteName = "debris_" + Interpolation.RandomIntInRange(1,5);

		transform.localScale += Vector3.one * Interpolation.RandomFloatInRange(1,3);
		
		spinSpeed = Interpolation.RandomFloatInRange(-5,5);
	}

	public void Update() 
	{
		transform.position += dir * Time.deltaTime / Time.timeScale *1;
		// A constant downward acceleration of one unit per second squared gives the arc.
		dir.y -= Time.deltaTime / Time.timeScale;

		transform.RotateAround(new Vector3(0,0,1), spinSpeed * Time.deltaTime / Time.timeScale);

		Life -= Time.deltaTime / Time.timeScale;

		if(Life < 0)
			Destroy(gameObject);
		
		// Every 10 frames, create a smoke trail at that point
		if((SmokeCountdown--) < 0)
		{
			// The check uses post-decrement, so after this reset the values 10 down to 0 fail the
			// test and a puff appears every twelfth frame; the first puff appears on the second
			// frame.
			SmokeCountdown = 10;
			GameObject puff = Instantiate(this.Smoke, transform.position + new Vector3(0,0,0.1f), Quaternion.identity) as GameObject;
			puff.transform.parent = transform.parent;
			// Puffs sit 0.1 further along z, at three quarters of the debris scale.
			puff.transform.localScale = transform.localScale * 0.75f;
		}
	

	}

}
