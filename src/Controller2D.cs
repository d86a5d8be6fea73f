	using System;
using UnityEngine;


	/// <summary>
	/// Awake fetches the CharacterController, and this attribute makes sure one exists.
	/// </summary>
	[RequireComponent(typeof(CharacterController))]
	[AddComponentMenu("2D Platformer/Controller2D")]
	public class Controller2D : MonoBehaviour
	{
	[System.Serializable]
	public class PlatformerControllerMovement
	{
		[NonSerialized]
		public float verticalSpeed;
		
		[NonSerialized]
		public float speed;
		
		[NonSerialized]
		public bool isMoving ;
		
		[NonSerialized]
		public CollisionFlags collisionFlags;

		// The current movement velocity of the character controller.
		[NonSerialized]
		public Vector3 	velocity;

		[NonSerialized]
		public float	hangTime;


		public float walkSpeed = 1f;
		public float runSpeed = 2f;
		public float inAirControlAcceleration = 1.2f;
		public float gravity = 20.0f;
		public float maxFallSpeed = 10.0f;
		public float	speedSmoothing = 10.0f;
		public float 	rotationSmoothing = 10.0f;      // how smooth is rotation
		
		// The current horizontal movement direction on the screen.
		[NonSerialized]
		public Vector3			direction = Vector3.zero;
		
		//inair velocity
		[NonSerialized]
		public Vector3 inAirVelocity = Vector3.zero;
	}

	[System.Serializable]
	public class PlatformerControllerJumping
	{
		public bool  enabled = true;
		public float height = 1.0f;
		public float extraHeight = 1.1f;
		public float doubleJumpHeight = 2.1f;
		
		// How often the character can jump per second.
		[NonSerialized]
		public float repeatTime = 0.04f;
		
		// Max time in seconds the jump button can be held down.
		[NonSerialized]
		public float	timeout = 1.5f;

		[NonSerialized]
		public float	lastButtonTime = -10.0f;   // Last time the jump button was clicked down.
		
		// Again, the time in seconds, when the last jump was started.
		[NonSerialized]
		public float	lastTime = -1.0f;
		
		[NonSerialized]
		public bool 	jumping ;

		[NonSerialized]
		public bool 	doubleJumping;

		[NonSerialized]
		public bool		canDoubleJump;

		[NonSerialized]
		public bool		reachedApex = false;

		[NonSerialized]
		public float	lastStartHeight;
	}

		public bool canControl = true;
		public bool canMove = true;
		public Transform spawnPoint;

		public PlatformerControllerMovement movement;
		
		public PlatformerControllerJumping jump;

		private CharacterController controller;
		
		private Transform activePlatform;
		
		private Vector3 activeLocalPlatformPoint;
		
		private Vector3 activeGlobalPlatformPoint;
		
		private Vector3 lastPlatformVelocity;
		
		
		//emit paremeter
		private bool areEmittersOn ;


		/**
		 * if player is holding a gold shield, or in the first 5s when start game and alpha hero
		 */
		public bool underShield;

		/// <summary>
		/// The conveyor belt moving distance.
		/// </summary>
		private UnityEngine.Vector3 conveyorBeltMovingDistance = new UnityEngine.Vector3(0.01f, 0, 0);

		private bool canJump;

		private float lastJumpTime ;
		
		void Awake()
		{
			// Awake replaces the serialized movement, so Inspector values are discarded: walkSpeed
			// 1.4 and inAirControlAcceleration 0.5 are set here, and the rest take field defaults.
			movement = new PlatformerControllerMovement();
			movement.inAirControlAcceleration = 0.5f;
			movement.walkSpeed = 1.4f;
			movement.direction = transform.TransformDirection(Vector3.forward);
			
			controller = GetComponent<CharacterController>();
		}

		// Use this for initialization
		void Start () {
			
		}
		
		void Spawn() {
			movement.verticalSpeed = 0.0f;
			movement.speed = 0.0f;
			
			// spawnPoint must be assigned. Only the speeds are reset, and the jump state is kept.
			transform.position = spawnPoint.position;
		}

		void OnDeath() {
			GlobalManager.isGameOver = false;
			this.Spawn();
		}
		
		void UpdateSmoothedMovementDirection ()
		{
			
			float h = 0f;

			// curDirection is a one-shot input that is cleared once read. A nonzero keyboard axis
			// below overrides it.
			if(this.canControl && GlobalManager.curDirection != 0)
			{
				h = GlobalManager.curDirection;
				GlobalManager.curDirection = 0;
			}
			
			if (Input.GetAxisRaw ("Horizontal") != 0)
			{
				h = Input.GetAxisRaw ("Horizontal");
			}

			if(!this.canControl)
			{
				h = 0;
				if (!IsJumping() && this.IsMoving()) {
				}
			}
			
			movement.isMoving = Mathf.Abs (h) > 0.0f;
			
			

			// The direction only changes while there is input, so an idle robot keeps its last
			// facing.
			if(movement.isMoving)
			{
				movement.direction = new Vector3(h,0,0);
			}

			if (controller.isGrounded) {
				
				
				float smoothing = movement.speedSmoothing * Time.deltaTime;
				float targetSpeed = Mathf.Min(Mathf.Abs(h),1f);
				
				targetSpeed *= movement.walkSpeed;
					// Both factors apply: full input gives 1 × 1.4 × 2 = 2.8 units per second.
					targetSpeed *= movement.runSpeed;
				
				// With smoothing 10 and a 0.02 s frame, t is 0.2, so speed closes 20% of the gap
				// each frame. Lerp clamps t above 1.
				movement.speed = Mathf.Lerp(movement.speed, targetSpeed, smoothing);
				movement.hangTime = 0;
				
			} else {
				
				float smoothing = movement.speedSmoothing * Time.deltaTime;
				float targetSpeed = Mathf.Min(Mathf.Abs(h),1f);
				
				targetSpeed *= movement.walkSpeed;
				targetSpeed *= movement.runSpeed;
				
				movement.speed = Mathf.Lerp(movement.speed, targetSpeed, smoothing);
				movement.hangTime += Time.deltaTime;
				
				// Air control keeps adding while input is held. It is cleared only on ground or
				// when a jump starts.
				if (movement.isMoving)
					movement.inAirVelocity += new Vector3(Mathf.Sign(h),0,0) * Time.deltaTime * movement.inAirControlAcceleration;
				
			}
		}
		
		void FixedUpdate () {
			// Pins z to 0 so the robot stays in the 2D plane.
			transform.position = new Vector3(transform.position.x, transform.position.y, 0);
		}
		
		void ApplyJumping ()
		{
			//logic for setting lastButtonTime is done in Update
			
			if (!this.canControl) {
				return;
			}
			
			// Prevent jumping too fast after each other
			if (jump.lastTime + jump.repeatTime > Time.time){
				return;
			}

			if (jump.jumping) {
				return ;
			}
			
			// A press up to timeout (1.5 s) earlier still starts a jump. DidJump sets
			// lastButtonTime to -10, so one press gives one jump.
			if (jump.enabled && Time.time < jump.lastButtonTime + jump.timeout) {
				
				this.lastJumpTime = Time.time;
				
				// Height 1 and gravity 20 give sqrt(40), about 6.32 upward.
				movement.verticalSpeed = CalculateJumpVerticalSpeed(jump.height);
				
				//inairvelocity update here
				movement.inAirVelocity = lastPlatformVelocity;


				// Also reaches this component's DidJump, which sets jumping and blocks repeats.
				SendMessage("DidJump", SendMessageOptions.DontRequireReceiver);
			}
		}
		
		void ApplyGravity ()
		{
			
			//let user holding jump to have a high jump
			bool jumpButton = Input.GetButton("Jump") || Input.GetKey (KeyCode.UpArrow);
			
			if (!this.canControl) {
				jumpButton = false;
			}
			
			// When we reach the apex of the jump we send out a message
			if (jump.jumping && !jump.reachedApex 
			    && movement.verticalSpeed <= 0)
			{
				jump.reachedApex = true;
			}
			
			if (controller.isGrounded) {
				// A small downward push every grounded frame keeps Move touching the floor, so
				// isGrounded stays true.
				movement.verticalSpeed = -movement.gravity * Time.deltaTime;
				jump.canDoubleJump = false;
			} else {
				movement.verticalSpeed -= movement.gravity * Time.deltaTime;
			}
			
			// Falling speed is capped at maxFallSpeed (10 by default).
			movement.verticalSpeed = Mathf.Max (movement.verticalSpeed, -movement.maxFallSpeed);
			
		}
		
		float CalculateJumpVerticalSpeed (float targetJumpHeight)
		{
			// From the jump height and gravity we deduce the upwards speed 
			// for the character to reach at the apex.
			return Mathf.Sqrt(2 * targetJumpHeight * movement.gravity);
		}
		
		void DidJump ()
		{
			jump.jumping = true;
			jump.reachedApex = false;
			jump.lastTime = Time.time;
			jump.lastStartHeight = transform.position.y;
			jump.lastButtonTime = -10;

		}
		
		void UpdateEffects (){
			bool isEmitting = areEmittersOn;
			
			// Emitters are on only while rising in a jump. Children are fetched only when the
			// state changes.
			areEmittersOn = jump.jumping && movement.verticalSpeed > 0 ;
			
			if (isEmitting != areEmittersOn) {
				ParticleEmitter[] emitters = GetComponentsInChildren<ParticleEmitter>();
				for( var i=0; i < emitters.Length; ++i) {
					emitters[i].emit = areEmittersOn;
				}
			}
		}
		
		// Update is called once per frame
		void Update ()
		{
			// While not playing, nothing runs, gravity included.
			if(!GlobalManager.isPlaying)
			{
				return;
			}

			if (Input.GetButtonDown ("Jump")) 
			{
				if(this.canControl)
				{
					jump.lastButtonTime = Time.time;
				}
			}

			// A jump request from GlobalManager is consumed only when controllable. Otherwise it
			// stays pending.
			if (GlobalManager.canPlayerJump == 1) 
			{
				if(this.canControl)
				{
					jump.lastButtonTime = Time.time;
					canJump = false;
					GlobalManager.canPlayerJump = 0;
				}
			}

			if (this.canJump || Input.GetKeyDown (KeyCode.UpArrow)) 
			{
				if(this.canControl)
				{
					jump.lastButtonTime = Time.time;
					canJump = false;
				}
			}
			
			UpdateSmoothedMovementDirection();
			
			// Apply gravity
			ApplyGravity ();
			
			// Apply jumping logic
			ApplyJumping ();
			

			
			// Calculate actual motion
			if (activePlatform != null) {
				// Carries the robot by how far its remembered contact point moved with the
				// platform since the last frame.
				var newGlobalPlatformPoint = activePlatform.TransformPoint(activeLocalPlatformPoint);
				var moveDistance = (newGlobalPlatformPoint - activeGlobalPlatformPoint);
				transform.position = transform.position + moveDistance;
				
				lastPlatformVelocity = Vector3.zero;
			} else {
				lastPlatformVelocity = Vector3.zero;
			}
			
			// Cleared before Move. Hits during this Move set it again, so only a platform touched
			// this frame carries the robot next frame.
			activePlatform = null;
			
			// Save lastPosition for velocity calculation.
			var lastPosition = transform.position;
			
			// We always want the movement to be framerate independent.  Multiplying by Time.deltaTime does this.
			var currentMovementOffset =
					movement.direction * movement.speed +
					new Vector3(0, movement.verticalSpeed, 0) +
					movement.inAirVelocity ;
		
			
			currentMovementOffset *= Time.deltaTime;
			
			// Move our character!
			movement.collisionFlags = controller.Move (currentMovementOffset);
			
			// Calculate the velocity based on the current and previous position.  
			// This means our velocity will only be the amount the character actually moved and it accounts for and slope changes.
			movement.velocity = (transform.position - lastPosition) / Time.deltaTime;
			
			// Moving platforms support
			if (activePlatform != null) {
				// Use the center of the lower most point of the controller collider to remember things like being grounded against a moving platform.
				// Take rotation into account as well!
				activeGlobalPlatformPoint = transform.position;
				// Kept in platform-local space so the next TransformPoint follows the platform's
				// movement and rotation.
				activeLocalPlatformPoint = activePlatform.InverseTransformPoint(transform.position);
			}
			
			
			// Set rotation to the move direction          
			if (movement.direction.sqrMagnitude > 0.01 && !Input.GetButton("Fire1"))
				transform.rotation = Quaternion.Slerp(transform.rotation, 
						Quaternion.LookRotation(movement.direction), Time.deltaTime * movement.rotationSmoothing);
			else //changed for animation
			{
				// 100 × deltaTime is at least 1 at 100 fps or lower, and Slerp clamps it, so the
				// turn is immediate.
				transform.rotation = Quaternion.Slerp(transform.rotation, 
						Quaternion.LookRotation(movement.direction), Time.deltaTime * 100);
			}
			// We are in jump mode but just became grounded
			if (controller.isGrounded) {
				// Any grounded frame clears air velocity, not only the landing frame.
				movement.inAirVelocity = Vector3.zero;

				if (jump.jumping || jump.doubleJumping) {
					jump.jumping = false;
					jump.doubleJumping = false;
					jump.canDoubleJump = false;
					SendMessage("DidLand", SendMessageOptions.DontRequireReceiver);
					
					var curVel = (movement.direction * movement.speed + movement.inAirVelocity);
					if (curVel.sqrMagnitude > 0.01)
					{
						movement.direction = curVel.normalized;
					}
				}
			}
			
			// Update special move-state flags
			// only enabled when emitter is editor
			UpdateEffects ();
		}
		
		// a robot bros can land at currentCollider
		private void OnControllerColliderHit(ControllerColliderHit hit) {
			
			// Only the current target reports contacts, and each hit overwrites the flags, so the
			// last hit of a Move decides.
			if(GlobalManager.curTarget && GlobalManager.curTarget.name.Equals(this.gameObject.name))
			{
				GlobalManager.isCurTargetOnMovingPlatform = hit.gameObject.name.Contains("Moving");
			}
			//press down button
			if(GlobalManager.curTarget && GlobalManager.curTarget.name.Equals(this.gameObject.name))
			{
				GlobalManager.isCurTargetOnButton = hit.gameObject.name.Contains("Holder");
			}

			
			
			// Hits while moving upward set no platform and no belt push.
			if (hit.moveDirection.y > 0.01f) 
			{
				return;
			}
			
			// Attaches when landing on a top surface, or when moving left into a surface that
			// faces right.
			if ((hit.moveDirection.y < -0.9f && hit.normal.y > 0.9f
			     || hit.moveDirection.x < -0.9f && hit.normal.x > 0.9f) )
			{
				activePlatform = hit.collider.transform;
				
			}

			if (hit.gameObject.name == "ConveyorBelt")
			{
				// Adds 0.01 per hit, not per second, so the belt speed depends on frame rate and
				// the number of hits.
				this.transform.position = transform.position + this.conveyorBeltMovingDistance;
			}
		}


		public void SetConveyorBeltMovingDistance(bool isRightDirection)
		{
			if (isRightDirection)
			{
				this.conveyorBeltMovingDistance = new UnityEngine.Vector3(0.01f, 0, 0);
			}
			else
			{
				this.conveyorBeltMovingDistance = new UnityEngine.Vector3(-0.01f, 0, 0);
			}
		}
		
		public float GetSpeed () {
			return movement.speed;
		}
		
		public Vector3 GetVelocity () {
			return movement.velocity;
		}
		
		public bool IsMoving () {
			return movement.isMoving;
		}
		
		public bool IsJumping () {
			return jump.jumping;
		}


		bool IsDoubleJumping () {
			return jump.doubleJumping;
		}

		bool canDoubleJump () {
			return jump.canDoubleJump;
		}

		bool IsTouchingCeiling () {
			// Reflects only the most recent Move.
			return ((movement.collisionFlags & CollisionFlags.CollidedAbove) != 0);
		}
		
		Vector3 GetDirection () {
			return movement.direction;
		}

		public Vector3 GetMovementDirection () {
			return movement.direction;
		}

		public float GetHangTime()
		{
			return movement.hangTime;
		}
		
		void Reset ()
		{
			// Unity calls Reset in the editor when the component is added or reset.
			gameObject.tag = "Player";
		}


		public void SetControllable(bool controllable)
		{
			this.canControl = controllable;
		}

		public bool IsGrounded()
		{
			return this.controller.isGrounded;
		}

		public void UpdateSmoothe()
		{
			UpdateSmoothedMovementDirection();
		}

		private int GetLeftDirection()
		{
			return 0;

		}

	}
