using UnityEngine;

/// <summary>
/// groundHit is true while a short ray down from the bike meets the ground.
/// </summary>
public class controlsofPlayer : MonoBehaviour {

	public bool groundHit;

	void FixedUpdate () {
		RaycastHit hit;
		groundHit = Physics.Raycast(transform.position,-Vector3.up,out hit,1f);
	}
}
