/*
 * Moves the player by a requested 2D step without entering colliders in collisionMask, using box
 * bounds cached in Start. Move casts vertical rays along the collider's width toward the direction
 * of travel and clips the vertical step at the first hit. If none hit, one diagonal ray from the
 * leading corner cancels vertical motion when it hits.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
[RequireComponent(typeof(BoxCollider))]
public class PlayerPhysics : MonoBehaviour {
	
	private BoxCollider myCollider;
	private Vector3 mySize;
	private Vector3 myCentre;
	private Vector2 myPosition;
	private Vector2 myResetPosition;
	private int collisionDivisionsX = 3;
	
	private float skin = 0.005f;

	public LayerMask collisionMask;
	
	[HideInInspector]	
	public bool grounded;
	[HideInInspector]
	public bool movementStopped;

	private Ray ray;
	private RaycastHit hit;

	public GameObject playerModel;
	private Animator anim;
	
	void Start () {
		myCollider = GetComponent<BoxCollider>();
		mySize = myCollider.size;
		myCentre = myCollider.center;

		anim = playerModel.GetComponent<Animator>();
	}
	
	
		
	//=======================================
	//	MOVE
	//=======================================		
	public void Move(Vector2 moveAmount)
	{
		float deltaY = moveAmount.y;
		float deltaX = moveAmount.x;
		myPosition = transform.position;
		grounded = false;
		
		for (int i = 0; i < collisionDivisionsX; i ++)
		{
			float dirY = Mathf.Sign(deltaY);
			// With 3 divisions, rays start at the left edge, centre and right edge; a width of 1
			// gives offsets 0, 0.5 and 1.
			float x = (myPosition.x + myCentre.x - mySize.x/2)+ mySize.x/(collisionDivisionsX-1) * i;
			float y = myPosition.y + myCentre.y + mySize.y/2 * dirY;

			ray = new Ray( new Vector2(x, y), new Vector2(0, dirY));
			Debug.DrawRay(ray.origin, ray.direction);
			
			if (Physics.Raycast(ray, out hit,  Mathf.Abs (deltaY) + skin, collisionMask))
			{
				float rayDistance = Vector3.Distance(ray.origin, hit.point);

				if (rayDistance > skin)
				{
					// Stops the step one skin short of the hit, so the next cast starts outside
					// the surface.
					deltaY = rayDistance*dirY - skin * dirY;
				}
				else
				{
					deltaY = 0;
				}
				
						
				// Set on any vertical hit, so hitting a ceiling while rising also counts.
				grounded = true;
				break;
			}
		}
		
		if (!grounded)
		{
			Vector3 rayDirection = new Vector3(deltaX, deltaY);
			Vector3 rayOrigin = new Vector3(myPosition.x+ myCentre.x + mySize.x/2 * Mathf.Sign(deltaX), myPosition.y + myCentre.y + mySize.y/2 * Mathf.Sign(deltaY));
			
			ray = new Ray(rayOrigin, rayDirection.normalized);

			if (Physics.Raycast(ray, Mathf.Sqrt((deltaX*deltaX)+(deltaY*deltaY)), collisionMask))
			{
				deltaY = 0;
			}
		}
		
		Vector2 finalMoveAmount = new Vector2(deltaX, deltaY);
		transform.Translate(finalMoveAmount);
	}
}
