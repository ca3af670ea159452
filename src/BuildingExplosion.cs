using UnityEngine;

public class BuildingExplosion : MonoBehaviour 
{	
	public Object sprite;
	public GameObject Piece;
	// Use this for initialization
	void Start () 
	{	
		// Three debris pieces, parented beside this object rather than under it.
		for(int i =0; i < 3; i++)
			CreateDebris();
	}

	void CreateDebris()
	{
		GameObject clone = Instantiate(this.Piece, transform.position, Quaternion.identity) as GameObject;
		clone.transform.parent = this.transform.parent;
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
}
