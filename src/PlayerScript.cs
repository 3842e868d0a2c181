/*
 * Drives a 2D side-scrolling player on a Prime31 CharacterController2D. Joystick events and keys
 * write shared flags, Update checks health and reads keys, and FixedUpdate moves the character,
 * feeds the body and hand Animators and scans for pickups and hazards. Most state is shared
 * through static fields on GameCt. Keys raise one-shot jump, attack and bom flags that
 * FixedUpdate's handlers read and ResetValue then clears. The joystick handlers set horizontal,
 * crouch and sight, which each physics step turns into velocity, collider size and animation,
 * while one ammo counter serves both pickup weapons.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour
{
	private float normalizedHorizontalSpeed;
	private Rigidbody2D myRigidbody;
	private Vector3 posMouse;
	/// <summary>
	/// Character motor that performs the collision-aware moves; its isGrounded and velocity feed
	/// the next physics step.
	/// </summary>
	private Prime31.CharacterController2D _controller;
	private Animator _animator;
	private RaycastHit2D _lastControllerColliderHit;
	/// <summary>
	/// Working velocity in units per second; after each move it is replaced by the controller's
	/// resulting velocity, so motion a wall blocked does not build up.
	/// </summary>
	private Vector3 _velocity;
	public float runSpeed = 1.5f;
	public float groundDamping = 20f; // how fast do we change direction? higher means faster
	public float inAirDamping = 5f;
	public float gravity = -15f;
	public Vector2 speed = new Vector2(1,1);
	
	Vector2 direction = new Vector2(0, -1);
	private Animator animHand;
	private Animator animBody;
	public GameObject body;
	public GameObject hand;
	/// <summary>
	/// Tracks the side Flip last set; the joystick handlers write localScale without updating it.
	/// </summary>
	private bool facingRight;
	private bool bom;
	/// <summary>
	/// Set when the joystick points downward; EditBox shrinks the collider from it, HandleMovement
	/// slows to 0.5 and HandleCrouch animates it.
	/// </summary>
	private bool crouch;
	/// <summary>
	/// Set when the joystick points up or diagonally up; HandleSights copies it into the body
	/// Animator while standing.
	/// </summary>
	private bool sight;
	/// <summary>
	/// True while the 200-round pickup weapon is held; cleared by the 25-round pickups or by
	/// CheckBullet when ammo reaches zero.
	/// </summary>
	private bool aka;
	public GameObject water;
	public GameObject bulletplayer;
	public GameObject posBullet;
	/// <summary>
	/// Joystick input of -1, 0 or 1, read by both HandleMovement and Flip on each physics step.
	/// </summary>
	private float horizontal;
	float smoothTime = 0.5f;
	/// <summary>
	/// Fall velocity used only while dead; Start sets it to (0,-1,0).
	/// </summary>
	private Vector3 velocity = Vector3.zero;
	float jumpForce = 1.2f;
	float valueCheck = 0.1f;
	[SerializeField]
	bool airControl;
	/// <summary>
	/// Layer mask for CheckItem's raycasts; only colliders on these layers count as pickups or
	/// hazards.
	/// </summary>
	public LayerMask layerTrigger;
	RaycastHit2D rayCast;
	void Awake()
	{
		_animator = GetComponent<Animator>();
		_controller = GetComponent<Prime31.CharacterController2D>();
		// listen to some events for illustration purposes
		_controller.onControllerCollidedEvent += onControllerCollider;
		_controller.onTriggerEnterEvent += onTriggerEnterEvent;
		_controller.onTriggerExitEvent += onTriggerExitEvent;
		animHand = hand.GetComponent<Animator>();
		animBody = body.GetComponent<Animator>();
	}

	void onControllerCollider(RaycastHit2D hit)
	{
		if (hit.normal.y == 1f)
		{
			return;
		}
	}

	void OnBecameInvisible()
	{
	}

	void onTriggerEnterEvent(Collider2D col)
	{
		if (col.gameObject.tag == EncryptManager.getInstance().decode("EAY=")) {
		}
	}

	void onTriggerExitEvent(Collider2D col)
	{
		if (col.gameObject.tag == EncryptManager.getInstance().decode("EAY=")) {
		}
	}

	void Start ()
	{
		facingRight = true;
		myRigidbody = GetComponent<Rigidbody2D>();
		// Standing collider: offset -0.25 with height 0.7 puts its bottom edge at -0.6 from the
		// pivot, the same numbers EditBox restores when standing.
		gameObject.GetComponent<BoxCollider2D>().offset = new Vector2(-0.05f, -0.25f);
		gameObject.GetComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.7f);
		// The starting body layer follows the ammo count: layer 0 when empty, layer 1 when rounds
		// remain, which matches what HandleLayer chooses later.
		if (GameCt.numbulletaka <= 0) {
			animBody.Play (Animator.StringToHash (EncryptManager.getInstance().decode("Bw8JPRweXgAV")));
			animBody.SetLayerWeight (0, 1);
			animBody.SetLayerWeight (1, 0);
		} else {
			animBody.Play (Animator.StringToHash (EncryptManager.getInstance().decode("Bw8JPQ4dUA==")));
			animBody.SetLayerWeight (0, 0);
			animBody.SetLayerWeight (1, 1);
		}
		hand.SetActive (true);
		velocity = new Vector3 (0, -1, 0);
	}

	// Update is called once per frame
	void Update ()
	{
		if (!GameCt.pause) {
			// Health used up ends the hero's life; DiePlayer then plays the death by loaichet.
			if (GameCt.heathplayer <= 0) {
				GameCt.sttplayer = false;
			}
			// Keys are read here at frame rate, and the flags they raise stay set until
			// FixedUpdate's ResetValue, so a press between physics steps is not lost.
			if (GameCt.sttplayer) {
				HandleInput ();
				hand.SetActive (true);
				ResetVitri ();
				HandleLayer ();
			}
			else
			{
				// DiePlayer runs every frame while dead, and unless loaichet is 4 it draws a new
				// loaichet on each call.
				DiePlayer();
			}
		}
	}
	
	void FixedUpdate()
	{
		if (!GameCt.pause) {
			if (GameCt.sttplayer) {
				HandleMovement(horizontal);
				Flip(horizontal);
				HandleAttacks();
				HandleLayer ();
				HandleBoms ();
				HandleJump ();
				HandleSights ();
				HandleCrouch ();
				// ResetValue must come after HandleMovement, HandleAttacks, HandleBoms and
				// HandleJump, which all read the one-shot flags; moved earlier, presses would be
				// dropped.
				ResetValue ();
				// CheckBullet runs before CheckItem, so a pickup made in this step reaches the
				// animation layers only through HandleLayer on the next frame or step.
				CheckBullet();
				CheckItem ();
			} else {
				// While dead only the fall continues; input, flipping and pickups stop.
				HandleMovement(horizontal);
			}
		}
	}

	void DiePlayer()
	{
		// loaichet 4 is set by the hazard branches of CheckItem.
		if(GameCt.loaichet == 4){
			animBody.SetLayerWeight (0, 1);
			animBody.SetLayerWeight (1, 0);
			animBody.Play (Animator.StringToHash (EncryptManager.getInstance().decode("FggIPVs=")));
		}
		else
		{
			// Unity's integer Random.Range leaves out the upper bound, so this yields 1 or 2, and
			// only 1 plays an animation here.
			GameCt.loaichet = Random.Range(1,3);
			if(GameCt.loaichet == 1){
				animBody.SetLayerWeight (0, 1);
				animBody.SetLayerWeight (1, 0);
				animBody.Play (Animator.StringToHash (EncryptManager.getInstance().decode("FggIPV4=")));
			}
		}
		hand.SetActive (false);
	}

	void HandleMovement(float horizontal)
	{
		if (GameCt.sttplayer) {
			// Movement runs inside the camera range, or when the input does not push further out;
			// at x past rightcam with horizontal 1 no clause holds, so the controller isn't moved
			// and gravity is skipped for that step.
			if ((gameObject.transform.position.x > GameCt.leftcam) && (gameObject.transform.position.x < GameCt.rightcam) ||
				(gameObject.transform.position.x < GameCt.leftcam && horizontal >= 0) || 
				(gameObject.transform.position.x > GameCt.leftcam && horizontal <= 0)) {
				if (crouch) {
					// runSpeed is overwritten on every step, so its inspector value gives way to
					// 0.5 when crouching and 2 otherwise.
					runSpeed = 0.5f;
					animHand.SetFloat (EncryptManager.getInstance().decode("AQkIBxsFQRcECQ=="), Mathf.Abs (horizontal));
				} else {
					runSpeed = 2;
					animBody.SetFloat (EncryptManager.getInstance().decode("AREIBws="), Mathf.Abs (horizontal));
					animHand.SetFloat (EncryptManager.getInstance().decode("AREIBws="), Mathf.Abs (horizontal));
				}
				var smoothedMovementFactor = _controller.isGrounded ? groundDamping : inAirDamping; // how fast do we change direction?
				// Exponential smoothing: with groundDamping 20 and a 0.02 s step the factor is
				// 0.4, so from rest toward 2 the x speed goes to 0.8, then 1.28.
				_velocity.x = Mathf.Lerp(_velocity.x, horizontal * runSpeed, Time.deltaTime * smoothedMovementFactor);
			
				// we can only jump whilst grounded
				if (_controller.isGrounded && GameCt.jump) {
					// Launch speed from v = sqrt(2·h·g): with jumpForce 1.2 and gravity -15 it is
					// sqrt(36) = 6 units per second.
					_velocity.y = Mathf.Sqrt(2f * jumpForce * -gravity);
					
				}
			
				// apply gravity before moving
				_velocity.y += gravity * Time.deltaTime;
				_controller.move(1.025f * _velocity * Time.deltaTime);
			
				// grab our current _velocity to use as a base for all calculations
				_velocity = _controller.velocity;
			}
		} else {
			_velocity.y += gravity * Time.deltaTime;
			// Dead motion uses the velocity field rather than _velocity, so the body sinks at a
			// steady one unit per second, and the gravity just added to _velocity is overwritten
			// below.
			_controller.move(velocity * Time.deltaTime);
			
			// grab our current _velocity to use as a base for all calculations
			_velocity = _controller.velocity;
		}
	}

	void HandleAttacks()
	{
		// Fires once per press, since ResetValue clears GameCt.attack later in the same step;
		// kclinh takes precedence over coi in choosing the trigger.
		if (GameCt.attack) {
			if (!GameCt.kclinh) {
				if (GameCt.coi) {
					animBody.SetTrigger (EncryptManager.getInstance().decode("ExUZAwwdUh0I"));
				} else {
					animBody.SetTrigger (EncryptManager.getInstance().decode("ExUZAwwd"));
				}
			} else {
				animBody.SetTrigger (EncryptManager.getInstance().decode("ExUZAwwdUhoAAg=="));
			}
		}
	}

	void ResetVitri()
	{
		// Nudges the player 0.05 per frame back toward the camera range; at 60 frames per second
		// that is 3 units per second.
		if (gameObject.transform.position.x <= GameCt.leftcam) {
			transform.position = new Vector3 (transform.position.x +0.05f, transform.position.y, transform.position.z);
		}

		if (gameObject.transform.position.x >= GameCt.rightcam) {
			transform.position = new Vector3 (transform.position.x -0.05f, transform.position.y, transform.position.z);
		}
	}

	void HandleSights()
	{
		// Only while standing; when crouched, the Animator keeps whatever sight value it last got.
		if (!crouch) {
			if(sight){
				animBody.SetBool (EncryptManager.getInstance().decode("AQgKChs="), true);
				if (crouch) {
					animBody.SetBool (EncryptManager.getInstance().decode("AQgKChs="), false);
				}
			}
			else{
				animBody.SetBool (EncryptManager.getInstance().decode("AQgKChs="), false);
			}
		}
	}
	void HandleCrouch()
	{
		if (crouch) {
			animBody.SetBool (EncryptManager.getInstance().decode("AQkIBxs="), true);
		} else {
			animBody.SetBool (EncryptManager.getInstance().decode("AQkIBxs="), false);
		}
	}

	void HandleBoms()
	{
		// stbom, also set by the K key, is not cleared here or by ResetValue.
		if (GameCt.bom) {
			animBody.SetTrigger (EncryptManager.getInstance().decode("EA4A"));
		}
	}

	void HandleInput()
	{
		if (Input.GetKeyDown (KeyCode.UpArrow)) {
			GameCt.jump = true;
		}
		if (Input.GetKeyDown (KeyCode.H)) {
			GameCt.attack = true;
		}
		if (Input.GetKeyDown (KeyCode.K)) {
			GameCt.stbom = true;
			GameCt.bom = true;
		}
	}

	/// <summary>
	/// When shortgun and aka or coi are both set, the second block runs last and layer 1 wins.
	/// </summary>
	void HandleLayer()
	{
		if (GameCt.shortgun) {
			animBody.SetLayerWeight(1,0);
			animBody.SetLayerWeight(0,1);
		}
		if (aka || GameCt.coi) {
			animBody.SetLayerWeight(0,0);
			animBody.SetLayerWeight(1,1);
		}
	}

	void HandleJump()
	{
		if (GameCt.jump) {
			animBody.SetBool (EncryptManager.getInstance().decode("GBQAEg=="), true);
			animHand.SetBool (EncryptManager.getInstance().decode("GBQAEg=="), true);
		} 

		// The jump bool clears only once grounded with no pending jump, so it stays true through
		// the whole airborne arc.
		if (_controller.isGrounded && !GameCt.jump) {
			animBody.SetBool(EncryptManager.getInstance().decode("GBQAEg=="), false);
			animHand.SetBool(EncryptManager.getInstance().decode("GBQAEg=="), false);
		}
	}

	void Flip(float horizontal)
	{
		// Toggles only on a change of sign; zero input keeps the current facing.
		if (horizontal > 0 && !facingRight || horizontal < 0&& facingRight)
		{
			facingRight = !facingRight;
			Vector3 theScale = transform.localScale;
			// Scale x is set to ±1 rather than negated, so any other x scale is replaced on a
			// flip.
			theScale.x = facingRight ? 1 : -1;
			transform.localScale = theScale;
		}
	}

	void ResetValue()
	{
		GameCt.attack = false;
		GameCt.bom = false;
		GameCt.jump = false;
	}
	void CheckBullet( )
	{
		// Zero ammo drops both pickup weapons and turns on shortgun; only an exact zero passes
		// this test.
		if (GameCt.numbulletaka == 0) {
			aka = false;
			GameCt.attackak = false;
			GameCt.coi = false;
			GameCt.attackcoi = false;
		}
		if (GameCt.numbulletaka == 0) {
			GameCt.shortgun = true;
		}
	}
	void CheckItem()
	{

		// Four rays trace the rim of the collider widened by 0.2 on each side: along the bottom
		// edge, up the left edge, along the top and down the right edge. Standing (0.3 by 0.7)
		// gives lengths 0.7 and 0.7; crouched (0.3 by 0.3) gives 0.7 and 0.3.
		Bounds colliderBounds = GetComponent<BoxCollider2D>().bounds;
		Vector2 raySource = new Vector2 (colliderBounds.min.x -0.2f, colliderBounds.min.y);
		Vector2 raySource2 = new Vector2 (colliderBounds.max.x+0.2f, colliderBounds.min.y);
		Vector2 raySource3 = new Vector2 (colliderBounds.min.x -0.2f, colliderBounds.max.y);
		Vector2 raySource4 = new Vector2 (colliderBounds.max.x+ 0.2f, colliderBounds.max.y);
		float distance = Vector2.Distance(raySource4, raySource3);
		float distance1 = Vector2.Distance(raySource4, raySource2);
		// Raycast returns only the nearest hit on layerTrigger, so a trigger behind a nearer one
		// on the same ray is not seen in this step.
		rayCast = Physics2D.Raycast(raySource, Vector2.right, distance, layerTrigger);
		if (rayCast) {
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("GxUIDw4dUA==")){
				// Taking this weapon fresh sets the counter to 200; while it is already held it
				// adds 200, so 40 left becomes 240.
				if(aka == false){
					GameCt.numbulletaka = 200;
					GameCt.attackak = true;
					aka = true;
				}
				else{
					GameCt.numbulletaka += 200;
				}
				GameCt.fire = false;
				GameCt.coi = false;
				GameCt.shortgun = false;
				aka = true;
				GameCt.attackak = true;
				Destroy(rayCast.collider.gameObject);
				// Each pickup branch destroys the item and returns, so at most one pickup is taken
				// per physics step and the remaining rays wait for the next step.
				return;
			}
			
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("GxUIDw0ZXA==")){
				GameCt.numbom += 15;
				Destroy(rayCast.collider.gameObject);
				return;
			}
			
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("GxUIDwwZWA==")){
				// The counter is shared with the 200-round weapon, so switching from it with 40
				// rounds left sets 25 rather than 65.
				if(GameCt.coi == false){
					GameCt.numbulletaka = 25;
				}
				else{
					GameCt.numbulletaka += 25;
				}
				GameCt.fire = false;
				aka = false;
				GameCt.shortgun = false;
				GameCt.coi = true;
				GameCt.attackcoi = true;
				Destroy(rayCast.collider.gameObject);
				return;
			}
			
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("GxUIDwkfQxc=")){
				if(GameCt.coi == false){
					GameCt.numbulletaka = 25;
				}
				else{
					GameCt.numbulletaka += 25;
				}
				// Forces the body onto layer 1 at once; the top-edge and right-edge rays leave
				// this to HandleLayer.
				animBody.SetLayerWeight(0, 0);
				animBody.SetLayerWeight(1, 1);
				GameCt.fire = true;
				aka = false;
				GameCt.shortgun = false;
				GameCt.coi = true;
				GameCt.attackcoi = true;
				Destroy(rayCast.collider.gameObject);
				return;
			}
			
			// Hazard branches do not return, so each later ray that also crosses the hazard costs
			// another 5 health in the same step and spawns another water object half a unit below
			// the player.
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("BQAZBx0=")){
				GameCt.heathplayer -=5;
				GameCt.loaichet = 4;
				Vector3 posW = new Vector3(transform.position.x,transform.position.y-0.5f,transform.position.z);
				Instantiate(water,posW, Quaternion.identity);
			}
		}
		rayCast = Physics2D.Raycast(raySource, Vector2.up, distance1, layerTrigger);
		if (rayCast) {
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("GxUIDw4dUA==")){
				if(aka == false){
					GameCt.numbulletaka = 200;
					GameCt.attackak = true;
					aka = true;
				}
				else{
					GameCt.numbulletaka += 200;
				}
				GameCt.fire = false;
				GameCt.coi = false;
				GameCt.shortgun = false;
				aka = true;
				GameCt.attackak = true;
				Destroy(rayCast.collider.gameObject);
				return;
			}
			
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("GxUIDw0ZXA==")){
				GameCt.numbom += 15;
				Destroy(rayCast.collider.gameObject);
				return;
			}
			
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("GxUIDwwZWA==")){
				if(GameCt.coi == false){
					GameCt.numbulletaka = 25;
				}
				else{
					GameCt.numbulletaka += 25;
				}
				GameCt.fire = false;
				aka = false;
				GameCt.shortgun = false;
				GameCt.coi = true;
				GameCt.attackcoi = true;
				Destroy(rayCast.collider.gameObject);
				return;
			}
			
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("GxUIDwkfQxc=")){
				if(GameCt.coi == false){
					GameCt.numbulletaka = 25;
				}
				else{
					GameCt.numbulletaka += 25;
				}
				animBody.SetLayerWeight(0, 0);
				animBody.SetLayerWeight(1, 1);
				GameCt.fire = true;
				aka = false;
				GameCt.shortgun = false;
				GameCt.coi = true;
				GameCt.attackcoi = true;
				Destroy(rayCast.collider.gameObject);
				return;
			}
			
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("BQAZBx0=")){
				GameCt.heathplayer -=5;
				GameCt.loaichet = 4;
				Vector3 posW = new Vector3(transform.position.x,transform.position.y-0.5f,transform.position.z);
				Instantiate(water,posW, Quaternion.identity);
			}
		}
		rayCast = Physics2D.Raycast(raySource4, Vector2.left, distance, layerTrigger);
		if (rayCast) {
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("GxUIDw4dUA==")){
				if(aka == false){
					GameCt.numbulletaka = 200;
				}
				else{
					GameCt.numbulletaka += 200;
				}
				GameCt.coi = false;
				GameCt.fire = false;
				GameCt.shortgun = false;
				aka = true;
				GameCt.attackak = true;
				Destroy(rayCast.collider.gameObject);
				return;
			}
			
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("GxUIDwwZWA==")){
				if(GameCt.coi == false){
					GameCt.numbulletaka = 25;
				}
				else{
					GameCt.numbulletaka += 25;
				}
				aka = false;
				GameCt.shortgun = false;
				GameCt.fire = false;
				GameCt.coi = true;
				GameCt.attackcoi = true;
				Destroy(rayCast.collider.gameObject);
				return;
			}
			
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("GxUIDwkfQxc=")){
				if(GameCt.coi == false){
					GameCt.numbulletaka = 25;
				}
				else{
					GameCt.numbulletaka += 25;
				}
				GameCt.fire = true;
				aka = false;
				GameCt.shortgun = false;
				print(EncryptManager.getInstance().decode("GxUIDw=="));
				GameCt.coi = true;
				GameCt.attackcoi = true;
				Destroy(rayCast.collider.gameObject);
				return;
			}
			
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("BQAZBx0=")){
				GameCt.heathplayer -=5;
				GameCt.loaichet = 4;
				Vector3 posW = new Vector3(transform.position.x,transform.position.y-0.5f,transform.position.z);
				Instantiate(water,posW, Quaternion.identity);
			}
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("GxUIDw0ZXA==")){
				GameCt.numbom += 15;
				Destroy(rayCast.collider.gameObject);
				return;
			}
		}
		rayCast = Physics2D.Raycast(raySource4, Vector2.down, distance1, layerTrigger);
		if (rayCast) {
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("GxUIDw4dUA==")){
				if(aka == false){
					GameCt.numbulletaka = 200;
				}
				else{
					GameCt.numbulletaka += 200;
				}
				GameCt.coi = false;
				GameCt.fire = false;
				GameCt.shortgun = false;
				aka = true;
				GameCt.attackak = true;
				Destroy(rayCast.collider.gameObject);
				return;
			}
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("GxUIDwwZWA==")){
				if(GameCt.coi == false){
					GameCt.numbulletaka = 25;
				}
				else{
					GameCt.numbulletaka += 25;
				}
				aka = false;
				GameCt.shortgun = false;
				GameCt.fire = false;
				GameCt.coi = true;
				GameCt.attackcoi = true;
				Destroy(rayCast.collider.gameObject);
				return;
			}
			
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("GxUIDwkfQxc=")){
				if(GameCt.coi == false){
					GameCt.numbulletaka = 25;
				}
				else{
					GameCt.numbulletaka += 25;
				}
				GameCt.fire = true;
				aka = false;
				GameCt.shortgun = false;
				GameCt.coi = true;
				GameCt.attackcoi = true;
				Destroy(rayCast.collider.gameObject);
				return;
			}
			
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("BQAZBx0=")){
				GameCt.heathplayer -=5;
				GameCt.loaichet = 4;
				Vector3 posW = new Vector3(transform.position.x,transform.position.y-0.5f,transform.position.z);
				Instantiate(water,posW, Quaternion.identity);
			}
			// Only the right-edge ray checks these two extra hazard tags; the first one also sets
			// GameCt.vuc.
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("EwMUERw=")){
				GameCt.heathplayer -=5;
				GameCt.loaichet = 4;
				GameCt.vuc = true;
			}
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("ExkEFg==")){
				GameCt.heathplayer -=5;
				GameCt.loaichet = 4;
			}
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("GxUIDw0ZXA==")){
				GameCt.numbom += 15;
				Destroy(rayCast.collider.gameObject);
				return;
			}
		}

	}
	void OnEnable()
	{
		// Static events keep a reference to this component, so the handlers are removed in
		// OnDisable and again in OnDestroy; removing a handler that is not attached does nothing.
		EasyJoystick.On_JoystickMove += On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd += On_JoystickMoveEnd;
	}

	void OnDisable()
	{
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
	}
	void OnDestroy()
	{
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
	}
	#region Event Listeners
	/// <summary>
	/// Raises the ON joystick move event.
	/// </summary>
	/// <param name="move">Move.</param>
	void On_JoystickMove(MovingJoystick move)
	{
		if (!GameCt.pause && GameCt.sttplayer) {
			// The branches read Axis2Angle(true) as degrees with 0 up, 90 right, ±180 down and
			// negative values to the left; each 45-degree sector sets horizontal, sight and
			// crouch.
			float angle = move.Axis2Angle (true);
			// Up
			if (0 < angle && angle < 22.5f) {
				sight = true;
				crouch = false;
				// EditBox must follow the crouch assignment, since it sizes the collider from the
				// new value.
				EditBox ();
				horizontal = 0;
				// Setting localScale directly bypasses Flip, so facingRight can disagree with the
				// sprite's facing until Flip next toggles it and sets the scale from facingRight.
				transform.localScale = new Vector3(1,1,1);
			}
			
			// right up
			if (22.5f < angle && angle < 67.5f) {
				sight = true;
				
				horizontal = 1;
				crouch = false;
				EditBox ();
				transform.localScale = new Vector3(1,1,1);
			}
			
			
			// right
			if (67.5f < angle && angle < 112.5f) {
				sight = false;
				
				horizontal = 1;
				crouch = false;
				EditBox ();
				transform.localScale = new Vector3(1,1,1);
			}
			
			// right down
			if (112.5f < angle && angle < 157.5f) {
				sight = false;
				crouch = true;
				EditBox ();
				horizontal = 1;
				transform.localScale = new Vector3(1,1,1);
			}
			
			// Down
			if (157.5f < angle && angle < 180f) {
				sight = false;
				crouch = true;
				EditBox ();
				horizontal = 0;
				transform.localScale = new Vector3(1,1,1);
			}
			
			if (-180 < angle && angle < -157.5f) {
				horizontal = 0;
				sight = false;
				crouch = true;
				EditBox ();
				transform.localScale = new Vector3(-1,1,1);
			}
			// left down
			if (-157.5f < angle && angle < -112.5f) {
				
				// This sector leaves sight as it was.
				crouch = true;
				EditBox ();
				horizontal = -1;
				transform.localScale = new Vector3(-1,1,1);
			}
			if (-112.5f < angle && angle < -67.5f) {
				sight = false;
				crouch = false;
				EditBox ();
				horizontal = -1;
				transform.localScale = new Vector3(-1,1,1);
			}
			if (-67.5 < angle && angle < -22.5) {
				sight = true;
				crouch = false;
				EditBox ();
				horizontal = -1;
				transform.localScale = new Vector3(-1,1,1);
			}
			if (-22.5 < angle && angle < 0) {
				sight = true;
				crouch = false;
				EditBox ();
				horizontal = 0;
				transform.localScale = new Vector3(-1,1,1);
			}
		}
	}

	void EditBox()
	{
		// Standing (height 0.7, offset -0.25) and crouched (height 0.3, offset -0.45) both put the
		// bottom edge at -0.6, so the feet stay put and only the top drops; CheckItem's ray
		// lengths follow this size.
		if (!crouch) {
			gameObject.GetComponent<BoxCollider2D>().offset = new Vector2(-0.05f, -0.25f);
			gameObject.GetComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.7f);
			animHand.SetBool (EncryptManager.getInstance().decode("AQkIBxs="), false);
		} else {
			
			animHand.SetBool (EncryptManager.getInstance().decode("AQkIBxs="), true);
			gameObject.GetComponent<BoxCollider2D>().offset = new Vector2(-0.05f, -0.45f);
			gameObject.GetComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);
		}
	}

	/// <summary>
	/// Raises the ON joystick move end event.
	/// </summary>
	/// <param name="move">Move.</param>
	void On_JoystickMoveEnd(MovingJoystick move)
	{
		
		// Release is honored even while dead and is blocked only by pause, so stick state is still
		// cleared.
		if (!GameCt.pause) {
			horizontal = 0;
			crouch = false;
			EditBox ();
			sight = false;
		}
	}
	#endregion
}
