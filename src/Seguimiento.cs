/*
 * Follower that moves toward target on every physics step, ignoring their z difference. It then
 * eases toward that point plus offset with SmoothDamp.
 */
using UnityEngine;

public class Seguimiento : MonoBehaviour {

	public float interpVelocity;
	public float minDistance;
	public float followDistance;
	public GameObject target;
	public Vector3 offset;
	private Vector3 targetPos;
	private Vector3 velocity = Vector3.zero;
	public float dampTime = 0.15f;

	// Use this for initialization
	void Start () {
		targetPos = transform.position;
	}
	
	void FixedUpdate () {  
			
			Vector3 posNoZ = transform.position;
			// Copying the target's z makes the direction purely x and y, so only that gap is
			// closed.
			posNoZ.z = target.transform.position.z;
			
			Vector3 targetDirection = target.transform.position - posNoZ;
	
			// Step speed is 25 times the distance. For example, 2 units away with a 0.02 s step
			// gives 2 × 25 × 0.02 = 1 unit moved toward the target.
			interpVelocity = targetDirection.magnitude * 25f;
			
			targetPos = transform.position + (targetDirection.normalized * interpVelocity * Time.deltaTime); 
		transform.position = Vector3.SmoothDamp(transform.position, targetPos + offset, ref velocity, dampTime);
	
	}
}
