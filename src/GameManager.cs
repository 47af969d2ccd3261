using UnityEngine;

/// <summary>
/// Holds the menu's choices for the level scene: carsno, the index into gamecntroler's Mainplayer
/// of the car to drive, and setingchose, the control setting (0 sliders, 1 wheel, 2 buttons).
/// </summary>
public class GameManager : MonoBehaviour {
	public static GameManager instance;
	public int carsno;
	public int setingchose;

	void Awake () {
		instance = this;
	}
}
