using UnityEngine;

public class ExplosionMeteorHD : MonoBehaviour 
{
	/// <summary>
	/// Needs an AudioSource on this object whenever a clip is assigned.
	/// </summary>
	public AudioClip Sound = null;
	public Color ExplosionColor;

	// Use this for initialization
	void Start () 
	{
		ParticleAnimator[] ParticlePieces = GetComponentsInChildren<ParticleAnimator>();

		foreach(ParticleAnimator sys in ParticlePieces)
		{
			// Hack, particle color animations are for white bullets
			// but the explosion is red? so I multiply rgb and alpha
			// values by RGB and A of explosion color

			Color[] newColors = new Color[sys.colorAnimation.Length];
			// Channel-wise multiply, so white keyframes become exactly ExplosionColor and other
			// keyframes are tinted by it.
			for(int i = 0; i < sys.colorAnimation.Length; i++)
			{
				newColors[i]    = sys.colorAnimation[i];
				newColors[i].r *= ExplosionColor.r;
				newColors[i].g *= ExplosionColor.g;
				newColors[i].b *= ExplosionColor.b;
				newColors[i].a *= ExplosionColor.a;
			}
			sys.colorAnimation = newColors;
		}

		// Play Sound if there is any
		if(Sound != null)
			audio.PlayOneShot(Sound);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
