using UnityEngine;

/// <summary>
/// Only carries a bullet reference set in the inspector.
/// </summary>
public class BulletCollision : MonoBehaviour 
{
	public GameObject m_bullet;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
