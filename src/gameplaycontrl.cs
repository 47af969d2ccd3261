using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds level and van object arrays for the scene; has no behaviour of its own.
/// </summary>
public class gameplaycontrl : MonoBehaviour {
    public GameObject[] levelno;
    public GameObject[] vans;
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
