/*
 * Fades the glow sprite on this object up to full alpha, then shows the beam child and stretches
 * it along y every frame while shifting it down by half its height.
 */
using UnityEngine;

public class AlienLaser : MonoBehaviour {

	private tk2dSprite Glow;
	private tk2dSprite Beam;

	void Start () {
		Beam = transform.FindChild("Beam").GetComponent<tk2dSprite>();
		// The beam starts with zero y scale, so it is hidden until the glow finishes and Update
		// begins growing it by one unit of scale per unscaled second.
		Beam.transform.localScale = new Vector3(1,0,0);

		Glow = GetComponent<tk2dSprite>();
	}
	
	void Update () {
		if (Glow.color.a != 1){
			Color c = Glow.color;
			c.a = Interpolation.LinearMoveTowards(c.a, 1, 1);
			Glow.color = c;
		}
		else {
		
			Beam.color = Color.white;
			Vector3 s = new Vector3(0,1,0) * Time.deltaTime / Time.timeScale;
			Beam.transform.localScale += s;
			
			Vector3 p = transform.FindChild("Beam").transform.localPosition;
			// Divides the world height by lossyScale.y to get local units, putting the beam's
			// centre half its length below this object's origin.
			p.y = -(transform.FindChild("Beam").GetComponent<MeshRenderer>().bounds.size.y/2)/transform.lossyScale.y;
			transform.FindChild("Beam").transform.localPosition = p;

		}

	}
}
