using UnityEngine;

/// <summary>
/// Survives scene loads; PL is a flag other scenes can read.
/// </summary>
public class PlayerPref : MonoBehaviour {

	public bool PL = false;
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (this);
	}
	
	void Update () {
	}
}
