/*
 * Drives the game's gravity from mouse, axis and button input and mirrors it on the HUD. Every
 * change of strength goes through SetGravityLevel. It clamps level to the band that
 * SetGravityState chose for the current state, turns level into the gravity vector using
 * gravityDirection, and refreshes the slider, label and arrow target. The Press*GravityButton
 * methods gate a state change by area, enabled buttons and resetSlider, then run the matching
 * *GravityButton step before SetGravityState, because that step checks and animates from the old
 * state. Rotation turns gravityDirection by 90 degrees and recomputes gravity, while AreaCheck
 * decides which buttons and rotation are available.
 */
using UnityEngine;

public class GravityManager : MonoBehaviour
{
	public static GravityManager Instance{get; private set;}

	public enum State{Negative, Zero, Positive}
	public State state;
	public float gravityAmount;
	public Quaternion gravityDirection;
	public Vector3 gravity;
	public float earthGravity = -9.81f;
	/// <summary>
	/// lowerLevel and upperLevel are set only by SetGravityState and bound level in
	/// SetGravityLevel.
	/// </summary>
	public float level;
	public float upperLevel;
	public float lowerLevel;
	public bool shift;
	/// <summary>
	/// Gate between Positive and Negative: each of those presses clears it, and a Zero press or a
	/// rotation sets it, so after one of them the other needs a Zero press or a rotation first.
	/// </summary>
	public bool resetSlider = true;

	public PhysicMaterial playerMaterial;
	public PhysicMaterial groundMaterial;

	public UILabel label;
	public UIScrollBar slider;
	public float sliderValue;
	public GameObject sliderArrow;
	public float sliderArrowPosition;
	public float sliderArrowCurrent;
	/// <summary>
	/// Change in the arrow target over the last Update frame, computed at the end of Update.
	/// </summary>
	public float sliderArrowMovement;

	public Animation positiveButton;
	public Animation zeroButton;
	public Animation negativeButton;
	public bool positiveGravityEnabled = true;
	public bool zeroGravityEnabled = true;
	public bool negativeGravityEnabled = true;
	public int currentArea = 1;

	public bool canRotate;
	public Animation sliderParts;
	public AudioSource gravityRotate;
	public AudioSource gravityRotateReverse;

	public delegate void EventHandler(State state, State newState);
	/// <summary>
	/// Raised by ChangeGravityState with the old state first and the new one second.
	/// </summary>
	public EventHandler GravityState;	

	public bool enlargeBoxes;

	public bool freePlayEnabled;

	public Transform triangle;

	void Awake ()
	{
		Instance = this;
		
		EnableAllButtons(true);	//restore button animations
		sliderArrowCurrent = sliderArrowPosition;
		
		// SetGravityState runs first so that SetGravityLevel clamps -1.5 against the Negative band
		// [-2, -1] rather than whatever bounds the fields held.
		SetGravityState(State.Negative);
		SetGravityLevel(-1.5f);
		
	}

	void Update()
	{
		//clamp mouse input on update
		if(GameManager.Instance.GameState == GameManager.State.Respawn ||
			GameManager.Instance.GameState == GameManager.State.Pause ||
			GameManager.Instance.GameState == GameManager.State.Start ||
			GameManager.Instance.GameState == GameManager.State.Finish ||
			currentArea == 0) {
			// In area 0 the level is held at -1.5 every frame and the arrow keeps easing to its
			// target, while all input is ignored.
			if (currentArea == 0) 
			{
				SetGravityLevel(-1.5f);
				iTween.MoveUpdate(sliderArrow, iTween.Hash(
					"y", sliderArrowPosition,
					"time", 1,
					"islocal", true));
			}
			return;
		}
		
		float incrementSize = 0.25f;
		float inverseIncrementSize = 1/incrementSize;
		// modulus comes from level before this frame's mouse change, and decides whether
		// GravChange snaps to the 0.25 grid or steps a full increment.
		float modulus = level%incrementSize;
		float normalY = Input.GetAxis("Mouse Y");
		//clamp mouse input
		if (normalY > 0.9f)
		{
			normalY = 0.9f;
		}
		else if (normalY < -0.9f)
		{
			normalY = -0.9f;
		}

		// Sign-preserving fourth-power curve keeps small mouse motion fine and large motion fast:
		// 0.5 gives 0.5*0.125*6 = 0.375, and 0.9 gives about 3.94. After the /32 below, that is
		// about 0.012 and 0.123 of a level per frame.
		float y = normalY * Mathf.Abs(normalY) * Mathf.Abs(normalY) * Mathf.Abs(normalY) * 6;
		
		//if the zero gravity is on (yellow) we want it to be slower in movement increment
		if (state == State.Zero)
		{	
			y /= 3f;
		}
		
		SetGravityLevel(level + (y/32));

		if(Input.GetAxis("GravChange") > 0)
        {
			if(modulus != 0)
			{
				// Snap up to the next quarter: level 1.6 gives Ceil(6.4)/4 = 1.75.
				level = Mathf.Ceil(level*inverseIncrementSize)/inverseIncrementSize;
			}
			else
			{
				level += incrementSize;
			}
		
			SetGravityLevel(level);
		}
		if(Input.GetAxis("GravChange") < 0)
        {
			if(modulus != 0)
			{
				// Snap down: level -1.1 gives Floor(-4.4)/4 = -1.25.
				level = Mathf.Floor(level*inverseIncrementSize)/inverseIncrementSize;
			}
			else
			{
				level -= incrementSize;
			}
			SetGravityLevel(level);
		}
		
		if (Player.Instance.state != Player.State.Death)
		{
			if(canRotate)
			{
				if(Input.GetButtonDown("RotateCW"))
				{
					RotateCW();
				}
				if(Input.GetButtonDown("RotateCCW"))
				{
					RotateCCW();
				}
			}

			// An axis held above 0.2 calls this every frame, and the state check at the top of the
			// Press method makes the repeated calls return early.
			if(Input.GetButtonDown("GravNeg") || Input.GetAxis("GravNeg") > 0.2f)
			{
				PressNegativeGravityButton();
			}
			if(Input.GetButtonDown("GravPos") || Input.GetAxis("GravPos") > 0.2f)
			{
				PressPositiveGravityButton();
			}
			if(Input.GetButtonDown("GravZero"))
			{
				PressZeroGravityButton();
			}
		}

		iTween.MoveUpdate(sliderArrow, iTween.Hash(
			"y", sliderArrowPosition,
			"time", 1,
			"islocal", true));
		
		sliderArrowMovement = sliderArrowPosition - sliderArrowCurrent;
		sliderArrowCurrent = sliderArrowPosition;
	}
	
	
	/// <summary>
	/// UIProgressBar.current is the bar that raised this callback. sliderValue is stored before
	/// converting because ConvertSliderToGravityLevel reads the field, and the inequality skips a
	/// value equal to what UpdateSlider last wrote.
	/// </summary>
	public void GravitySlider ()
	{
		//if we are trying to set a new value pass this value into the slider converter
		if(sliderValue != UIProgressBar.current.value)
		{
			sliderValue = UIProgressBar.current.value;
			float levelValue = ConvertSliderToGravityLevel(sliderValue);
			SetGravityLevel(levelValue);
		}
	}
	
	public void UpdateSlider ()
	{
		// Example in the Negative band [-2, -1]: level -1.5 gives slider 0.5, arrow position 0 and
		// label "-1.5G", while level -1 gives 1 and 4.05.
		sliderValue = RemapFloat(level, lowerLevel, upperLevel, 0, 1);//set where to go to with Upper Level
		slider.value = sliderValue;
		label.text = level.ToString("0.0") + "G";
		
		//Vertical
		float sliderArrowLength = 4.05f; //change this to match the length of up/down
		sliderArrowPosition = RemapFloat(level, lowerLevel, upperLevel, -sliderArrowLength, sliderArrowLength);
	}
	
	public void PressPositiveGravityButton ()
	{
		//only move to positive gravity when it is not currently positive
		if(state == State.Positive || 
			!positiveGravityEnabled ||
			GameManager.Instance.GameState == GameManager.State.Start ||
			GameManager.Instance.GameState == GameManager.State.Finish ||
			Player.Instance.state == Player.State.Death) return;
	
		// Needs area 2 or higher and resetSlider. PositiveGravityButton runs while state is still
		// the old one, so its guard passes and it cancels the old button. Its SetGravityLevel
		// clamps to the old band, which is why the level is set again after SetGravityState.
		if(currentArea > 1 && resetSlider)
		{
			PositiveGravityButton();
			SetGravityState(State.Positive);
			SetGravityLevel(1.5f);
			resetSlider = false;
			GravityCrown.Instance.SetBlue();
			if(!Player.Instance.gassed)
				Background.Instance.Blue();
		}
	}
	
	public void PressNegativeGravityButton ()
	{
		//only move to negative gravity when it is not currently negative
		if(state == State.Negative || 
			!negativeGravityEnabled ||
			GameManager.Instance.GameState == GameManager.State.Start ||
			GameManager.Instance.GameState == GameManager.State.Finish ||
			Player.Instance.state == Player.State.Death) return;
	
		// Unlike Positive and Zero, this press has no area check.
		if(resetSlider) //Not really needed if we start the game all the way on the left
		{
			NegativeGravityButton();
			SetGravityState(State.Negative);
			SetGravityLevel(-1.5f);
			resetSlider = false;
			GravityCrown.Instance.SetRed();
			if(!Player.Instance.gassed)
				Background.Instance.Red();
		}
	}
	
	public void PressZeroGravityButton ()
	{
		//only move to zero gravity when it is not currently at zero G
		if(state == State.Zero || 
			!zeroGravityEnabled ||
		    GameManager.Instance.GameState == GameManager.State.Start ||
			GameManager.Instance.GameState == GameManager.State.Finish ||
			Player.Instance.state == Player.State.Death) return;
		
		// Needs area 3 or higher, and sets resetSlider so the next Positive or Negative press is
		// allowed.
		if (currentArea > 2)
		{
			ZeroGravityButton();
			SetGravityState(State.Zero);
			SetGravityLevel(0f);
			resetSlider = true;
			GravityCrown.Instance.SetYellow();
			if(!Player.Instance.gassed)
				Background.Instance.Yellow();
		}
	}
	
	/// <summary>
	/// Does not change state itself; the press methods pair it with SetGravityState.
	/// </summary>
	public void PositiveGravityButton()
	{
		if (state == State.Positive || !positiveGravityEnabled) return;
		Player.Instance.grounded = false;
		Player.Instance.wasGrounded = false;
		Player.Instance.SetFriction(0);
		GravityButtonAnimation(State.Positive);
		SetGravityLevel(1.5f);
	}
	
	public void ZeroGravityButton()
	{
		if (state == State.Zero || !zeroGravityEnabled || currentArea < 3) return;
		Player.Instance.grounded = false;
		Player.Instance.wasGrounded = false;
		Player.Instance.SetFriction(0);
		GravityButtonAnimation(State.Zero);
		SetGravityLevel(0f);
	}
	
	public void NegativeGravityButton()
	{
		if (state == State.Negative || !negativeGravityEnabled) return;
		Player.Instance.grounded = false;
		Player.Instance.wasGrounded = false;
		Player.Instance.SetFriction(0);
		GravityButtonAnimation(State.Negative);
		SetGravityLevel(-1.5f);
	}
	
	/// <summary>
	/// Must run before state changes: it plays Cancel on the current state's button and Action on
	/// the new one.
	/// </summary>
	public void GravityButtonAnimation(State newState)
	{
		//cancel current state
		if(state == State.Positive)
			positiveButton.Play("Cancel");
		else if(state == State.Zero)
			zeroButton.Play("Cancel");
		else if(state == State.Negative)
			negativeButton.Play("Cancel");
		
		//start animation on new state
		if(newState == State.Positive)
			positiveButton.Play("Action");
		else if(newState == State.Zero)
			zeroButton.Play("Action");
		else if(newState == State.Negative)
			negativeButton.Play("Action");
		
		sliderParts.Play("Action");
	}
	
	public void EnableAllButtons(bool enable)
	{
		EnableButton(State.Positive, enable);
		EnableButton(State.Zero, enable);
		EnableButton(State.Negative, enable);
	}
	
	/// <summary>
	/// Keeps each enabled flag in step with its button's active object; the press and
	/// *GravityButton methods read the flag.
	/// </summary>
	public void EnableButton(State enableState, bool enable)
	{
		if(enableState == State.Positive)
		{
			positiveGravityEnabled = enable;
			positiveButton.gameObject.SetActive(enable);
		}
		else if(enableState == State.Zero)
		{
			zeroGravityEnabled = enable;
			zeroButton.gameObject.SetActive(enable);
		}
		else if(enableState == State.Negative)
		{
			negativeGravityEnabled = enable;
			negativeButton.gameObject.SetActive(enable);
		}
	}
	
	private void ChangeGravityState (State newState)
	{
	    // Subscribers see the old state because state is assigned only after the call.
	    GravityState(state, newState);
	    state = newState;
		
		if(LevelManager.Instance.levelHasKey)
		{
			KeyBox.Instance.grounded = false;
		}
	}

	public void SetGravityState (State newState)
	{
		// The event fires only on a real change, but the collider, band and triangle rotation
		// below are applied on every call.
		if(state != newState)
			ChangeGravityState(newState);
		
		if(Player.Instance.smallCollider)
		{
			Player.Instance.ChangeColliderSizeLarge(Vector3.one, Vector3.zero);
		}
		
		
		if(currentArea > 2 && LevelManager.Instance.levelHasKey)
		{
			KeyBox.Instance.roachPushing = false;
		}
		
		float rot;
		float up;
		float down;
		// Bands per state: Positive [1, 2] with the triangle at 240 degrees, Zero [-0.5, 0.5] at
		// 120, and Negative [-2, -1] at 0.
		switch (state)
		{
		case State.Positive:
			rot = 240;
			up = 2;
			down = 1;
			break;
		case State.Zero:
			rot = 120;
			up = 0.5f;
			down = -0.5f;
			break;
		default:
			rot = 0;
			up = -1;
			down = -2;
			break;
		}
		
		iTween.RotateTo(triangle.gameObject, iTween.Hash("rotation",Vector3.up * rot,
		                                                 "islocal",true,
		                                                 "time",0.5f,
		                                                 "easeType",iTween.EaseType.easeOutBounce));
		
		// Only the bounds change here; level is not clamped again until the next SetGravityLevel.
		upperLevel = up;
		lowerLevel = down;
	}

	/// <summary>
	/// Relative change: an input of 80 adds 0.1 to level before clamping.
	/// </summary>
	public void SetGravityLevelFromSlider (float newLevel)
	{
		//add the x value to the current gravity amount
		SetGravityLevel(level + newLevel/800);
	}
	
	public void SetGravityLevelFromJoystick (float newLevel)
	{
		// Absolute setting: the input is halved and offset to the band's centre, so 1 in Positive
		// gives 2.0 and -1 in Negative gives -2.0. Zero gets no offset.
		float value = newLevel/2;
		//add the x value to the current gravity amount
		if (state == State.Negative)
		{
			value -= 1.5f;
		}
		else if (state == State.Positive)
		{
			value += 1.5f;
		}
		SetGravityLevel(value);
	}
	
	public void SetGravityLevel (float newLevel)
	{
		level = newLevel;
		
		//fix the level to its min and max if we go past it
		if(level < lowerLevel) 
		{
			level = lowerLevel;
		}
		
		if(level > upperLevel) 
		{
			level = upperLevel;
		}

		// Example: level -1.5 times -9.81 gives 14.715, and with an identity direction gravity is
		// (0, 14.715, 0). Level 0 gives no gravity.
		gravityAmount = earthGravity * level;
		gravity = gravityDirection * (Vector3.up * gravityAmount);
		
		UpdateSlider();
	}
	
	private void RotateCW ()
	{
		if (canRotate)
		{
			// canRotate stays false until JustRotated_Coroutine restores it 0.05 seconds later, so
			// each press turns once. resetSlider is set so Positive and Negative can be chosen
			// again.
			canRotate = false;
			enlargeBoxes = true;
			gravityRotate.Play();
			Rotate(Vector3.forward * 90);
			if (GameManager.Instance.GameState == GameManager.State.Minecart)
			{
				Player.Instance.playerMinecart.RotateCW();
			}
			GravityCrown.Instance.SetPurple();
			resetSlider=true;
			
			GameManager.Instance.IncrementAchievement("CgkItIbG_5QOEAIQNA");
			
			StartCoroutine(JustRotated_Coroutine());
		}
	}
	
	private void RotateCCW ()
	{
		if (canRotate)
		{
			canRotate = false;
			enlargeBoxes = true;
			gravityRotateReverse.Play(); 
			Rotate(Vector3.forward * -90);
			if (GameManager.Instance.GameState == GameManager.State.Minecart)
			{
				Player.Instance.playerMinecart.RotateCCW();
			}
			GravityCrown.Instance.SetPurple();
			resetSlider=true;
			
			GameManager.Instance.IncrementAchievement("CgkItIbG_5QOEAIQNA");
			
			StartCoroutine(JustRotated_Coroutine());
		}
	}
	
	System.Collections.IEnumerator JustRotated_Coroutine()
	{
		yield return new WaitForSeconds(0.05f);
		ResetRotate();
	}
	
	private void ResetRotate ()
	{
		canRotate = true;
	}
	
	public void Rotate (Vector3 rotation)
	{
		// A +90 degree turn about z maps Vector3.up to (-1, 0, 0), so at level -1.5 gravity
		// becomes (-14.715, 0, 0).
		Quaternion newRotation = Quaternion.Euler(gravityDirection.eulerAngles + rotation);
		
		SetRotation(newRotation);
		
		//call this to update the gravity with the new rotation
		SetGravityLevel(level);
	}

	public void SetRotation (Quaternion rotation)
	{
		gravityDirection = rotation;
		GameCamera.Instance.SetRotation(gravityDirection);
	}
	
	/// <summary>
	/// Same mapping as ConvertSliderToGravityLevel, scaled to acceleration and reading the
	/// sliderValue field. In the Negative band, slider 0 gives 19.62 and slider 1 gives 9.81.
	/// </summary>
	public float ConvertSliderToGravity(float newSliderValue)
	{
		//this remaps value to 0 to earthGravity*level
		return RemapFloat(sliderValue, 0f, 1f, earthGravity * lowerLevel, earthGravity * upperLevel); //Change these last two to the max/min of the gravity
	}
	
	public float ConvertSliderToGravityLevel(float newSliderValue)
	{
		//this remaps value to 0 to earthGravity*level
		return RemapFloat(sliderValue, 0f , 1f, lowerLevel, upperLevel); //Change these last two to the max/min of the gravity
	}
	
	/// <summary>
	/// Linear map of val from [min1, max1] to [min2, max2], with no clamping; min1 equal to max1
	/// divides by zero. Example: -1.5 from [-2, -1] to [0, 1] is 0.5.
	/// </summary>
	public static float RemapFloat(float val, float min1, float max1, float min2, float max2)
	{
		return((val-min1)/(max1-min1))*(max2-min2)+min2;
	}

	public void Reset ()
	{
		SetGravityLevel(-1.5f);
		SetRotation(Quaternion.identity);
		// Assigned after SetGravityLevel, so this fixed vector replaces the one computed there
		// until the next SetGravityLevel.
		gravity = new Vector3(0, -20.715f, 0);
	}

	/// <summary>
	/// All buttons are enabled first, then trimmed: area 1 or less keeps only Negative, area 2 adds
	/// Positive, area 3 has all three, and 4 or more also turns rotation on. Area 3 leaves both
	/// rotation flags as they were, and free play always counts as area 4.
	/// </summary>
	public void AreaCheck (int area)
	{
		if (freePlayEnabled)
		{
			area = 4;
			Player.Instance.canRotate = true;
		}

		EnableAllButtons(true);
		if (area <= 1)
		{
			EnableButton(State.Zero, false);
			EnableButton(State.Positive, false);
			Player.Instance.canRotate = false;
		}
		if (area == 2)
		{
			EnableButton(State.Zero, false);
			Player.Instance.canRotate = false;
		}
		if (area >= 4)
		{
			canRotate = true;
			Player.Instance.canRotate = true;
		}
		
		currentArea = area;
		// Area 0 or below hides the slider arrow, and Update then holds level at -1.5.
		if (currentArea > 0)
		{
			sliderArrow.SetActive(true);
		}
		else
		{
			sliderArrow.SetActive(false);

		}
	
	}
	public void ToggleFreePlay()
	{
		if (freePlayEnabled)
		{
			// Cleared before AreaCheck so that its free-play branch does not force area 4. The
			// restored area is the level number minus one, so level 3 gives area 2.
			freePlayEnabled = false;
			canRotate = false;
			AreaCheck(GameManager.Instance.currentLevel.number-1);

		}
		else
		{
			freePlayEnabled = true;
			AreaCheck (4);

		}
	}

}
