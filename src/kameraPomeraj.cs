/*
 * Each physics step moves the camera a fifth of the way toward a point 1.5 units ahead of igrac on
 * x.
 */
using UnityEngine;

public class kameraPomeraj : MonoBehaviour {

	
	public Transform igrac;
	
	
	
	Transform pom;
	

	void Start()
	{
		
		pom=transform;
	}

	
	void FixedUpdate () 
	{
	
		pom.position=Vector3.Lerp(transform.position,new Vector3(igrac.position.x+1.5f,transform.position.y,transform.position.z),0.2f);
	
	
	
	
	
	}
}
