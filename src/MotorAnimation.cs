/*
 * Handles the player bike's contact with opponents each physics step, but only while the player is
 * alive, not crashed, racing and the lap is not finished. It casts a ray forward from eventPoint,
 * tilted down when the bike is in the air. A hit within 0.5 units at high speed moves the bike 2
 * units sideways. A hit within 5 units takes 10 off forward speed.
 */
using UnityEngine;



public class MotorAnimation : MonoBehaviour {

	public Transform player;
	public Transform playerRoot;
	public float RestTime = 5f;
	public Transform eventPoint ;
	public Transform backHit;
	private controlsofPlayer bikeScript;
	
	
	private Vector3 myPosition;
	private Quaternion myRotation;
	private float timer;
	
	public bool fall;
	public bool stop;
	
	private int inc;
	
	void Start () 
	{
		myPosition = player.localPosition;
		myRotation = player.localRotation;
		bikeScript = this.transform.GetComponent<controlsofPlayer>();
	}
	
	void FixedUpdate () 
	{
		if(PlayerControl.isdead==false  && GetComponent<PlayerControl>().crash == false && PlayerControl.startGame && GetComponent<PlayerControl>().lapCompletebool==false)
		{
			timer = Mathf.MoveTowards(timer,0,0.02f);
			timer = Mathf.MoveTowards(timer,0,0.02f);
			         
			  
			Vector3 fwd;
			// Airborne, the ray aims at (0, -0.25, 1), so it still meets opponents below the nose.
			if(bikeScript.groundHit)
			{fwd = eventPoint.TransformDirection(Vector3.forward);}
			else
			{fwd = eventPoint.TransformDirection(0f,-0.25f,1f);}
			
			Debug.DrawRay(eventPoint.position,fwd);
			RaycastHit hit;
			
			if (Physics.Raycast(eventPoint.position,fwd,out hit,0.5f))
			{
				// Magnitude times 1.5 must reach 20, so the speed must be at least about 13.3.
				if(rigidbody.velocity.magnitude * 1.5f >= 20f && hit.collider.tag=="Opponent")
				{
					if(GetComponent<PlayerControl>().lapCompletebool)
					{
						this.transform.rigidbody.velocity = Vector3.zero;
						this.transform.rigidbody.angularVelocity = Vector3.zero;
					}
					else
					{
						// From x -2.68 up to 2.02 the bike moves +2 on x; from 2.02 up to 7.2 it
						// moves -2; outside both it stays put.
						if(transform.position.x >=-2.681872f && transform.position.x <  2.019657f)
						{
							this.transform.position += new Vector3(2f,0,0);
						}
						else if(transform.position.x < 7.2f && transform.position.x >=  2.019657f)
						{
							this.transform.position -= new Vector3(2f,0,0);
						}
							
					}
				}

			}
			
			
			if(Physics.Raycast(eventPoint.position,fwd,out hit,5))
			{
				if(hit.collider.tag=="Opponent")
				{
					if(GetComponent<PlayerControl>().lapCompletebool)
					{
						this.transform.rigidbody.velocity = Vector3.zero;
						this.transform.rigidbody.angularVelocity = Vector3.zero;
					}
					else if(this.transform.rigidbody.velocity.z >= 10)
					{
						this.transform.rigidbody.velocity -= new Vector3(0f,0f,10);
					}
				}	
			}
			
		
			Debug.DrawRay(backHit.position ,-Vector3.forward,Color.red);
			
		}	
	}
}
