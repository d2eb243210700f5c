/*
 * Empty Unity component whose Start, OnEnable and OnDisable hooks do nothing.
 */
using UnityEngine;

public class settingsEkranCeo : MonoBehaviour 
{
	void Start () 
	{
	}

	void OnEnable()
	{
	}
	
	void OnDisable()
	{
	}
}
