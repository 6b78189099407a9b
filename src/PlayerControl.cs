using UnityEngine;

/// <summary>
/// Sits on the player's bike and holds the race state that MotorAnimation and MotorCamera read.
/// </summary>
public class PlayerControl : MonoBehaviour {

	public static bool isdead;
	public static bool startGame;
	public bool crash;
	public bool lapCompletebool;

	// A race scene begins a new race, as MotorCamera.Start resets its static reverse.
	void Start () {
		isdead = false;
		startGame = true;
	}
}
