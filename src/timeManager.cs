using UnityEngine;

/// <summary>
/// Counts the level's time in seconds while pause is false and rates it: 3 stars within
/// firstStarTime, 2 within SecondStarTime, 1 within ThirdStarTime, 0 after.
/// </summary>
public class timeManager : MonoBehaviour {
	public float firstStarTime;
	public float SecondStarTime;
	public float ThirdStarTime;
	public bool pause;
	public float time;

	public int star {
		get {
			if (time <= firstStarTime)
				return 3;
			if (time <= SecondStarTime)
				return 2;
			if (time <= ThirdStarTime)
				return 1;
			return 0;
		}
	}

	// Scaled time, so a paused game at time scale 0 holds the count too.
	void Update () {
		if (!pause)
			time += Time.deltaTime;
	}
}
