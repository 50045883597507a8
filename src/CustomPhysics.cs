using UnityEngine;

//This serves as the movement script for certain characters with low gravity or gravity operating in a certain direction
public class CustomPhysics : MonoBehaviour {
	
	/*-------------------------
	 * Private variables
	 ------------------------*/
	
	private BoxCollider2D col;
	/// <summary>
	/// Collider size in world units and local center, cached once; later scaling is not picked up.
	/// </summary>
	private Vector2 s;
	private Vector2 c;
	/// <summary>
	/// Small gap kept from surfaces so rays start outside what they hit.
	/// </summary>
	private float skin = 0.005f;
	private float deltaY;
	private float deltaX;

	/*-------------------------
	 * Public variables
	 ------------------------*/
	public LayerMask collisionMask;
	[HideInInspector]
	public bool grounded;
	[HideInInspector]
	public bool hitTop;
	[HideInInspector]
	public bool hitLeft;
	[HideInInspector]
	public bool hitRight;
	[HideInInspector]
	public bool hitWall;
	[HideInInspector]
	public bool movementStopped;


	/*--------------------------
	 * Private variables
	 -------------------------*/
	RaycastHit2D hit;

	void Awake () {
		col = GetComponent<BoxCollider2D>();
		s = col.bounds.size;
		// bounds.size gives the size of the Collider,
		// in world units
		c = col.center;
		//center of collider, in local coordinates

		// Initialize hit references
		hitTop = false;
		grounded = false;
		hitWall = false;
		hitLeft = false;
		hitRight = false;
	}
	
	void FixedUpdate () {


	}

	// Move according to input, collision avoid and stop at walls
	public void Move (Vector2 moveAmount) {
		// Get input values and convert to deltaX and deltaY varaibles
		float deltaY = moveAmount.y;
		// Locals shadow the fields of the same name; the fields are never written.
		float deltaX = moveAmount.x;

		Vector2 pos = transform.position;

		// All contact flags describe only this call's move.
		movementStopped = false;
		hitTop = false;
		grounded = false;
		hitWall = false;
		hitRight = false;
		hitLeft = false;

		// Raycast in the Y diraction
		for (int i = 0; i < 3; i++) {
			float dir = Mathf.Sign (deltaY);
			// Three rays across the bottom or top: left edge, center and right edge.
			float x = pos.x + c.x - s.x / 2 + s.x / 2 * i ;
			float y = pos.y + c.y + s.y / 2 * dir;
			
			Debug.DrawRay (new Vector2(x, y), new Vector2(0, dir));
			// Length includes the skin so a surface right at the edge is still found.
			hit = Physics2D.Raycast(new Vector2(x, y), new Vector2(0, dir), Mathf.Abs (deltaY) + skin, collisionMask);
			if (hit.collider != null) {
				float dist = Vector2.Distance(new Vector2(x, y), hit.point);
				if (dist > skin) {
					// Stops skin short of the surface, for example dist 0.2 and skin 0.005 gives a
					// move of 0.195.
					deltaY = dist * dir - skin * dir;
				} else {
					deltaY = 0;
				}
				// With deltaY zero Mathf.Sign returns 1, so rays cast upward and contact sets
				// hitTop.
				if (dir < 0) {
					grounded = true;
				} else {
					hitTop = true;
				}
				
				// A later ray, now shorter, can still find a nearer surface; stop once touching.
				if (deltaY == 0) break;
			
			}
		}
		
		// Horizontal Raycasting
		for (int i = 0; i < 3; i++) {
			float dir = Mathf.Sign (deltaX);
			float x = pos.x + c.x + s.x / 2 * dir;
			// Three rays up the leading side: bottom, middle and top.
			float y = pos.y + c.y - s.y / 2 + s.y / 2 * i;
			
			Debug.DrawRay (new Vector2(x, y), new Vector2(dir, 0));
			hit = Physics2D.Raycast(new Vector2(x, y), new Vector2(dir, 0), Mathf.Abs (deltaX) + skin, collisionMask);
			if (hit.collider != null) {
				float dist = Vector3.Distance (new Vector2 (x, y), hit.point);
				if (dist > skin) {
					deltaX = dist * dir - skin * dir;
				} else {
					deltaX = 0;
				}
				hitWall = true;
				if (dir > 0) {
					hitRight = true;
				} else {
					hitLeft = true;
				}
				movementStopped = true;
				
				if (deltaX == 0) break;
			}
		}
		
		// Diagonal ray from the leading corner catches a corner both axis passes missed.
		if (!grounded && !movementStopped) {
			Vector3 playerDirVector = new Vector3(deltaX, deltaY);
			Vector3 orgin = new Vector3(pos.x + c.x + s.x / 2 * Mathf.Sign(deltaX), pos.y + c.y + s.y / 2 * Mathf.Sign(deltaY));
			Debug.DrawRay(orgin, playerDirVector.normalized);
			// Ray length is the full move length, for example 3 by 4 gives 5.
			hit = Physics2D.Raycast(new Vector2(orgin.x,orgin.y) , playerDirVector, Mathf.Sqrt (deltaX * deltaX + deltaY * deltaY), collisionMask);
			if (hit.collider != null) {
				grounded = true;
				// A diagonal hit cancels only the vertical move; the horizontal move still
				// applies.
				deltaY = 0;
			}
		}

		// Compare Results
		Vector2 finalMoveAmount = new Vector2(deltaX, deltaY);
		
		// Translate works in local space, so rotation or scale of this object changes the
		// direction.
		transform.Translate (finalMoveAmount);
	}



}
