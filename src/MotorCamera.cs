/*
 * Makes the camera follow a target from behind, or from in front when reverse is set. Yaw is
 * smoothed with SmoothDampAngle and pitch is fixed. The camera stays 3 units above the target and
 * moves closer when something in lineOfSightMask blocks the view. After a boost, FixedUpdate pulls
 * the distance back to 8 and resets timeScale.
 */
using UnityEngine;

public class MotorCamera : MonoBehaviour {

	public Transform target;
	public Transform player;
	public static bool reverse ;
	public float smooth = .3f;
	public float distance = 5f;
	public float haight = 5f ;
	public float Angle = 20f;
	private float yVelocity;
	private float xVelocity;
	public static int Switch;
	private float backAngle ;
	public static bool afterboost;
	public LayerMask lineOfSightMask = 0;
	public static bool followPlayer;
	
	void Start () 
	{
		reverse = false ;
		// Following is off in scenes whose name contains "scene" and on in all others.
		if(Application.loadedLevelName.Contains("scene"))
		{followPlayer = false;}else{followPlayer = true;}
	}
	 
	void Update () 
	{
		if(followPlayer==true)
		{
			PlayerControl player = target.GetComponent<PlayerControl>();
			
			
			if(reverse)
			{
				// Reverse turns the camera 180 so it looks from in front of the target.
				backAngle = 180 ;
			}
			else
			{
				// No offset keeps the camera behind the target.
				backAngle = 0 ;
			}
		
			float ylookAngle = Mathf.SmoothDampAngle(this.transform.eulerAngles.y,target.eulerAngles.y+backAngle,ref yVelocity,smooth);
			float xlookAngle = Mathf.SmoothDampAngle(this.transform.eulerAngles.x,target.eulerAngles.x+Angle,ref xVelocity,smooth);
		
			Vector3 targetpos = target.position ;
			targetpos += Quaternion.Euler(50,ylookAngle,0) *	new Vector3(0,0,5);
			// Pitch is fixed at 28.955, so the camera's backward direction also sets how high it
			// sits.
			transform.eulerAngles = new Vector3(28.955f,ylookAngle,0);
		
			Vector3 direction = transform.rotation * -Vector3.forward;
			float targetDistance = AdjustLineOfSight(target.position + new Vector3(0,3f,0) ,direction);
		
			transform.position = target.position + new Vector3(0,3f,0) + direction * targetDistance;
		}
	}
	void FixedUpdate()
	{
		if(afterboost)
		{
			// It takes 0.05 per physics step, so a distance of 9 reaches 8 in about 20 steps.
			if(distance > 8)
			{
				distance-=0.05f;
			}
			if(distance <= 8)
			{
				Time.timeScale=1;
				afterboost = false;
			}
		}
	}
	void OnGUI()
	{
	}
	
	/// <summary>
	/// Returns the hit distance when a masked collider lies within distance along the ray;
	/// otherwise it returns the full distance.
	/// </summary>
	float AdjustLineOfSight(Vector3 target , Vector3 direction)
	{
		RaycastHit hit ;
		if(Physics.Raycast(target,direction,out hit,distance,lineOfSightMask.value))
		{
			return hit.distance ;
		}
		else
		{
			return distance;
		}
	}
}
