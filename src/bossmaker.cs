using UnityEngine;


public class bossmaker : MonoBehaviour {

	public GameObject[] Bosses;

	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
	
	
	}

	public static bool StopMeteorCreation  { 
		get; protected set; 
	}



	/// <summary>
	/// True while any UFO or MeteorScript sits under this object's parent; requires a parent.
	/// </summary>
	bool AnythingExists{
		get {
		 
			GameObject Handler = transform.parent.gameObject;
			return Handler.GetComponentsInChildren<UFO>().Length > 0 || Handler.GetComponentsInChildren<MeteorScript>().Length > 0;		
		}
	}


}
