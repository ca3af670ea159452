/*
 * Fades a smoke puff's alpha by half per unscaled second while shrinking it, and destroys it once
 * transparent.
 */
using UnityEngine;

public class Smoke : MonoBehaviour 
{
	void Start ()
	{	
		
	}

	void Update ()
	{
		Color c = GetComponent<tk2dSprite>().color;
		c.a -= Time.deltaTime / Time.timeScale * 0.5f;
		transform.localScale -= Vector3.one * Time.deltaTime / Time.timeScale * 5;
		
		if( c.a <= 0)
			Destroy(gameObject);

		GetComponent<tk2dSprite>().color = c;
	}
}
