/*
 * Holds the player's state value, a horizontal speed clamp, and helpers that other systems call to
 * freeze, restore, respawn or resize the player. It reads flags from its required PlayerInput,
 * PlayerControl and PlayerAction components and reaches GameManager, GravityManager, HUDManager
 * and LevelManager through their static instances. Death runs Die, then a one-second coroutine,
 * then GameManager.Reset, which calls back into Reset here to move the body to the stored
 * checkpoint.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The flag getters below call GetComponent for these three components, and Unity adds any that are
/// missing when this script is attached.
/// </summary>
[RequireComponent (typeof (PlayerInput))]
[RequireComponent (typeof (PlayerControl))]
[RequireComponent (typeof (PlayerAction))]

public class Player : MonoBehaviour 
{
	public static Player Instance { get; private set; }
	void Awake()
	{
		Instance = this;
	}
	public LayerMask collisionLayer;
	
	public State state;
	/// <summary>
	/// Index into LevelManager.checkpoints, set by Reset from the stored level stats.
	/// </summary>
	public int checkpoint = 0;
	public int consecutiveRespawns;
	public int playerDeaths; 
	public float coinTime = .5f;
	
	public float minSpeedX;
	public float maxSpeedX = 20f;
	public float minSpeedZ;
	public float maxSpeedZ = 20f;
	public float maxSpeed = 20f;
	
	public Rigidbody r;
	
	public GameObject roachGibs;
	public GameObject bootVictim;
	
	public bool superMode = false;
	public ParticleSystem invinciblePS;

	public ParticleSystem hitPS;
	public bool canStart;

	public bool grounded;
	public bool wasGrounded;
	public bool gassed;
	public bool smallCollider;
	public bool canRotate;
	public Minecart playerMinecart;
	public AudioSource[] itemSounds;
	private Vector3 savedVelocity;
	
	public enum State : int { Idle, Walk, Jump, Fall, Land, Slip, Grapple, Block, Yeah, Teleport, Death, Reverse, Spring, 
								Introduction, Final, None, SquishMed, SquishSmall, Duck}
	
	void Start () 
	{
		// Each GravityState event counts one gravity change toward its achievement; the handler
		// ignores both of its state arguments.
		GravityManager.Instance.GravityState += (state, newState) => GameManager.Instance.IncrementAchievement("CgkItIbG_5QOEAIQMQ");
	}

	void Update () 
	{
		// The speed clamp runs every frame, and the invincibility particles emit only while
		// superMode is on.
		checkMaxSpeed();
		if(super())
		{
			ParticleSystem.EmissionModule emission = invinciblePS.emission;
			if(!emission.enabled)
			{
			emission.enabled = true;
			}
		}
		else
		{
			ParticleSystem.EmissionModule emission = invinciblePS.emission;
			emission.enabled = false;
		}
	}

	#region Player Flags

		public bool Grounded()
		{
			return GetComponent<PlayerInput>().grounded;
		}

		public bool ReverseCheck()
		{
			return GetComponent<PlayerControl>().reverse;
		}

		public bool Roll()
		{
			return GetComponent<PlayerInput>().roll;
		}

		public bool Stuck()
		{
			return GetComponent<PlayerAction>().stuck;
		}
		
		public bool Disabled()
		{
			// True while springing, dying, teleporting or grappling, or while the game is paused.
			return state == State.Spring
					|| state == State.Death
					|| state == State.Teleport
					|| GameManager.Instance.GameState == GameManager.State.Pause
					|| state == State.Grapple
					;
		}
		public bool super()
		{
			return superMode;
		}
	#endregion

	/// <summary>
	/// Clamps x and z separately to the absolute value of maxSpeed and keeps their sign, leaving y
	/// alone; x = -27 with maxSpeed 20 becomes -20. The guard ensures the component being divided
	/// is never zero.
	/// </summary>
	private void checkMaxSpeed()
	{
		if(Mathf.Abs((r.velocity.x)) > Mathf.Abs(maxSpeed))
		{
			r.velocity = new Vector3((r.velocity.x/Mathf.Abs(r.velocity.x))*Mathf.Abs(maxSpeed), r.velocity.y, r.velocity.z);
		}

		if(Mathf.Abs((r.velocity.z)) > Mathf.Abs(maxSpeed))
		{
			r.velocity = new Vector3(r.velocity.x, r.velocity.y, (r.velocity.z/Mathf.Abs(r.velocity.z))*Mathf.Abs(maxSpeed));
		}
	}

	#region Coroutines
	
		/// <summary>
		/// After 0.5 s, turns off the ball, re-enables PlayerAction and shows the normal model
		/// again; the child objects must be named BALL and Model.
		/// </summary>
		public IEnumerator RollingCancel()
		{
		yield return new WaitForSeconds(.5f);
		GameObject Ball = transform.FindChild("BALL").gameObject;
		GameObject Model = transform.FindChild("Model").gameObject;
		GetComponent<PlayerControl>().BALL.enabled = false;
		GetComponent<PlayerAction>().enabled = true;
		Ball.SetActive(false);
		Model.SetActive(true);
		}

	#endregion

	/// <summary>
	/// Copies the size and center from roundRectangle to the box collider on the rigidbody object.
	/// </summary>
	public void CheckCornerCase(RoundRectangleClass roundRectangle)
	{
		r.GetComponent<BoxCollider>().size = roundRectangle.boxColliderSize;
		r.GetComponent<BoxCollider>().center = roundRectangle.boxColliderCenter;
	}

	void OnCollisionEnter(Collision collisionInfo)
	{
	}

	/// <summary>
	/// n must be a valid index into itemSounds.
	/// </summary>
	public void ItemSound(int n)
	{
		itemSounds[n].Play();
	}

	/// <summary>
	/// Sets dynamic and static friction to the same value on the player material that
	/// GravityManager holds.
	/// </summary>
	public void SetFriction(float friction)
	{
		GravityManager.Instance.playerMaterial.dynamicFriction = friction;
		GravityManager.Instance.playerMaterial.staticFriction = friction;
	}

	/// <summary>
	/// Clears smallCollider along with applying the new size and center.
	/// </summary>
	public void ChangeColliderSizeLarge(Vector3 size, Vector3 center)
	{
		r.GetComponent<BoxCollider>().size = size;
		r.GetComponent<BoxCollider>().center = center;
		smallCollider = false;
	}

	/// <summary>
	/// Keeps the body's velocity and freezes it; LoadVelocity gives the velocity back.
	/// </summary>
	public void SaveVelocity()
	{
		savedVelocity = r.velocity;
		r.velocity = Vector3.zero;
		r.isKinematic = true;
	}

	/// <summary>
	/// Expects the body to be non-kinematic already, as Unpause arranges before calling this.
	/// </summary>
	public void LoadVelocity()
	{
		r.velocity = savedVelocity;
	}

	/// <summary>
	/// Restores the level's saved stats, then moves to the checkpoint they name and sets the body
	/// moving again.
	/// </summary>
	public void Reset()
	{
		checkpoint = GameManager.Instance.GetLevelStats(GameManager.Instance.currentLevel.number - 1);
		transform.position = LevelManager.Instance.checkpoints[checkpoint].position;
		r.isKinematic = false;
		r.velocity = Vector3.zero;
		state = State.Idle;
	}

	/// <summary>
	/// The death tick saves the level stats; the respawn through GameManager.Reset follows after
	/// a short wait.
	/// </summary>
	public void Die()
	{
		state = State.Death;
		GameManager.Instance.GameState = GameManager.State.Respawn;
		HUDManager.Instance.AddDeathTick();
		StartCoroutine(Respawn_Co());
	}

	/// <summary>
	/// The one-second wait keeps the player in the Death state, so Disabled stays true until
	/// GameManager.Reset respawns it.
	/// </summary>
	IEnumerator Respawn_Co()
	{
		yield return new WaitForSeconds(1);
		GameManager.Instance.Reset();
	}

}
