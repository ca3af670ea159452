/*
 * Runs a final explosion sequence. Start sets the final-explosion flag, pauses the UI and starts
 * darkening a blackout child. After 1.5 seconds the white flash child brightens until its alpha is
 * full. Then the end of the game is signalled, health is set to zero and the flash fades, and the
 * object is destroyed once the flash is dark and its audio has stopped.
 */
using UnityEngine;

public class SatteliteExplosion : MonoBehaviour 
{
	private float baseScaleBlack;
	private tk2dSprite m_Flash;
	private tk2dSprite m_Black;
	private float m_fTimer;
	private bool b_ComingOut = true;

	// Use this for initialization
	void Start () 
	{
		m_Flash = transform.FindChild("White").GetComponent<tk2dSprite>();
		m_Black = transform.FindChild("Blackout").GetComponent<tk2dSprite>();
		m_Black.color = new Color(0,0,0,0);
		baseScaleBlack = m_Black.transform.localScale.x;

		GameUIControlCenter.FinalExplosion = true;

		// Keeps the flash at world x and y zero, 5 units below this object on z; Update repeats
		// this every frame.
		m_Flash.transform.position = Vector3.zero + new Vector3(0,0,transform.position.z - 5);

		UIStuff.Pause = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Blackout alpha rises by about 1 per unscaled second until it passes 0.8.
		if(m_Black.color.a < 0.8f)
			m_Black.color += new Color(0,0,0,1) * Time.deltaTime / Time.timeScale * 1;

		m_Flash.transform.position = Vector3.zero + new Vector3(0,0,transform.position.z - 5);

		// Eases the blackout's x and y scale toward the value read in Start, with z set to 1.
		m_Black.transform.localScale = Interpolation.MoveTowards(m_Black.transform.localScale, new Vector3(baseScaleBlack, baseScaleBlack, 1), 5, 0.001f);

		if(b_ComingOut)
		{
			m_fTimer += Time.deltaTime / Time.timeScale;

			// Adds white to every channel, alpha included, at 0.45 per second; from alpha 0 this
			// takes about 2.2 seconds.
			if(m_fTimer > 1.5f)
				m_Flash.color += Color.white * Time.deltaTime / Time.timeScale * 0.45f;

			if(m_Flash.color.a >= 1)
				b_ComingOut = false;
		}
		else
		{
			// This block clears the parent, so it runs only once.
			if(transform.parent != null)
			{
				StaticGameVariables.UIControlCenter.EndTheGame = true;
				StaticGameVariables.UIControlCenter.transform.parent = null;
				transform.parent = null;
				UIStuff.Pause = false;
			}

			Healthbar.Health = 0;

			m_Flash.color -= new Color(1,1,1,1) * Time.deltaTime / Time.timeScale * 3;

			// Clears the colour once red drops below zero, so the red check below can pass.
			if(m_Flash.color.r < 0)
				m_Flash.color = new Color(0,0,0,0);

			// Waiting for the audio to stop keeps the sound from being cut off by Destroy.
			if(m_Flash.color.r <= 0 && !audio.isPlaying)
				Destroy(gameObject);
		}
	}
}
