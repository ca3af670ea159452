/*
 * Keeps the shield 3 units lower on z than a followed body and fades its sprite in. After an alive
 * timer runs out, or after FadeOut is called, it fades back to transparent and destroys its
 * object.
 */
using UnityEngine;

public class AlienShield : MonoBehaviour {

	public float FadeInAliveTime = 1f;

	private bool FadeIn = true;
	
	void Start () {
		
	}

	public GameObject FollowedBody {get;set;}

	void Update () {
		if(FollowedBody != null) {
			transform.position = FollowedBody.transform.position + new Vector3(0,0,-3);
		}	

		if( FadeIn )
		{
			GetComponent<tk2dSprite>().color += new Color(0,0,0,1) * Time.deltaTime / Time.timeScale *3;
			
			if( GetComponent<tk2dSprite>().color.a > 1 ){
 				GetComponent<tk2dSprite>().color = Color.white;
			}

			// The timer uses scaled time at double rate, so the default 1 lasts half a second of
			// game time, while both fades divide out timeScale.
			FadeInAliveTime -= Time.deltaTime * 2;
			if( FadeInAliveTime < 0 )
				FadeIn = false;
		}
		else
		{
			GetComponent<tk2dSprite>().color -= new Color(0,0,0,1) * Time.deltaTime / Time.timeScale *3;

			if(GetComponent<tk2dSprite>().color.a <= 0){
				Destroy(gameObject);
			
			}
		}
		
	}

	public void FadeOut()
	{
		// Skips any remaining alive time; the next Update starts the fade out, ending in Destroy.
		FadeIn = false;
	}
}
