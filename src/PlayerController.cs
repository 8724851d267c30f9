/*
 * Concrete player driven by Update. While no busy, attack or level-end flag is set, it calls the
 * base NavigatePlayer; during a skid it slides the player sideways; once the level ends it stops
 * the movement animation. Attacks, skids and car hits set flags that timed Invoke callbacks clear
 * later. The fill of the health bar image serves as the player's health.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : Player {

	[SerializeField]
	private ParticleSystem dinoRightFootPrint;
	[SerializeField]
	private ParticleSystem dinoLeftFootPrint;
	
	private float leftPrintRotationOffset;
	private float rightPrintRotationOffset;
	private float speed;
	private float backSpeed;
	private float rotateSpeed;


	private bool isBusy;
	// The attack lock is the shared Variables.isAttack, which Update reads.
	private bool isAttack { get { return Variables.isAttack; } set { Variables.isAttack = value; } }
	private bool isJump;
	private bool isSkid;
	
	private GameObject healthBar;
	
	// Use this for initialization
	void Start ()
	{
		healthBar = GameObject.Find("bar_PlayerHealthFill");

		isSkid= false;
		speed=0.2f;
		backSpeed = -0.0125f;
		rotateSpeed = 0.6f;

		// Both base initializers must run before anim and playerTransform are used below.
		InitializeJoystick();
		InitializeComponents();
		
		isBusy = false;
		isAttack = false;
		isJump = false;
		anim.SetFloat("MovementFactor",0.0f);

		// Rad2Deg turns startRotation into degrees; the offset keeps the print's facing matched to
		// the player's heading.
		leftPrintRotationOffset = playerTransform.eulerAngles.y - dinoLeftFootPrint.startRotation * Mathf.Rad2Deg;
		rightPrintRotationOffset = playerTransform.eulerAngles.y - dinoRightFootPrint.startRotation * Mathf.Rad2Deg;
	}
	
	/// <summary>
	/// Shows the radar image and text for four seconds.
	/// </summary>
	public void EnableRadarTutorial()
	{
		GameObject.Find("RadarImage").GetComponent<Image>().enabled = true;
		GameObject.Find("RadarText").GetComponent<Text>().enabled=true;
		Invoke("DisableRadarTutorial",4.0f);
	}

	void DisableRadarTutorial()
	{
		GameObject.Find("RadarImage").GetComponent<Image>().enabled = false;
		GameObject.Find("RadarText").GetComponent<Text>().enabled=false;
		
	}
	void Update ()
	{

		if(!isBusy && !Variables.isAttack && !Variables.isLevelComplete && !Variables.isLevelFail){
			anim.SetBool ("IsMove", true);
			NavigatePlayer ();		
		}
		
		else if (isSkid && !Variables.isAttack && !Variables.isLevelComplete && !Variables.isLevelFail){
			
			// Each frame of a skid moves the player 0.1 units along its local negative x, which
			// comes to about 3 units over the half-second skid at 60 fps.
			playerTransform.Translate(new Vector3(1,0,0) * -0.1f);


			
		}
		else if(Variables.isLevelComplete || Variables.isLevelFail){
			// Level end halts the movement animation every frame, whatever the other flags are.
			anim.SetBool ("IsMove", false);
			anim.SetFloat("MovementFactor",0.0f);
		}
	}
	
	public void RunningEffect()
	{
	}
	
	void SetFree()
	{
		isBusy = false;
		isJump = false;
		isAttack = false;
	}
	
	/// <summary>
	/// Acts as an attack lock: further calls are ignored until SetFree runs 0.32 seconds later and
	/// clears isBusy, isJump and isAttack.
	/// </summary>
	public void MeleeAttack()
	{

		float attackDuration = 0.32f;

		if (!isAttack) {
				isAttack = true;
				Attack ();
				Invoke ("SetFree", attackDuration);
		}
	}
	
	public void playAttackSound()
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.PLAYERATTACKSOUND);
	}
	
	/// <summary>
	/// Marks the player busy and skidding, which switches Update to the sliding branch until
	/// ResetSkid clears both flags after half a second.
	/// </summary>
	public void SkidPlayer()
	{

		if(!isSkid)
		{
			setHealth(0f);
		}

		GetComponent<PlayerRunningEffectController>().playSkidEffect();
		isBusy = true;
		isSkid = true;
		Invoke("ResetSkid",0.5f);
	}

	/// <summary>
	/// Blocks navigation for 0.3 seconds without setting isSkid, so during that time Update neither
	/// moves nor slides the player; ResetIdle then frees it.
	/// </summary>
	public void CarHit()
	{
		GetComponent<PlayerRunningEffectController>().playSkidEffect();
		isBusy = true;
		GameObject.FindGameObjectWithTag("Hud").GetComponent<EventHandler>().blinkBloodyScreen();
		Invoke("ResetIdle",0.3f);
	}
	
	void ResetIdle()
	{
		GetComponent<Animator>().SetBool("IsDeath",false);
		GetComponent<Animator>().SetFloat("MovementFactor",0.001f);
		isBusy = false;
		isSkid = false;
		GetComponent<PlayerRunningEffectController>().stopSkidEffect();		
	}
	
	void ResetSkid()
	{
		// Clears the skid and attack animator bools along with isBusy and isSkid.
		GetComponent<Animator>().SetBool ("IsSkid", false);
		GetComponent<Animator>().SetBool ("JumpAttack", false);
		GetComponent<Animator>().SetBool ("NormalAttack", false);
		GetComponent<Animator>().SetFloat("MovementFactor",0.001f);
		
		GetComponent<PlayerRunningEffectController>().stopSkidEffect();		
		isBusy = false;
		isSkid = false;
	}
	
	void ResetHit(){
		GetComponent<Animator>().SetBool ("IsHit", false);
	}

	/// <summary>
	/// Damage is a fraction of the bar's fill (0 to 1). If the bar is at 0.2 or less, the hit kills
	/// instead of being subtracted; e.g. at 0.25, damage 0.1 leaves 0.15, and the next hit ends the
	/// level. A call with no damage changes nothing.
	/// </summary>
	public void setHealth(float damage)
	{
		// Does nothing if the bar was not found, the level is already won or there is no damage.
		if (!healthBar || Variables.isLevelComplete || damage == 0f)
		{
			return;
		}
		if (healthBar.GetComponent<Image>().fillAmount > 0.2f) 
		{
			healthBar.GetComponent<Image>().fillAmount = healthBar.GetComponent<Image>().fillAmount - damage;
			GameObject.FindGameObjectWithTag("Hud").GetComponent<EventHandler>().blinkBloodyScreen();
		}
		else
		{
			// At or below 0.2 the bar empties, the death animation starts and the GameOverManager
			// on the main camera fails the level.
			healthBar.GetComponent<Image>().fillAmount = 0.0f;

			GetComponent<Animator>().SetBool ("IsDeath", true);
			Camera.main.GetComponent<GameOverManager>().LevelFail();
		}
	}

	public void playHitAnimation()
	{
		HitAnimation();
	}

	public void regenerateHealth(float regenHealth)
	{
		if (!healthBar)
		{
			return;
		}
		// Adds only while the bar is below full; Image keeps fillAmount within 0 to 1, so 0.95
		// plus 0.1 ends at 1.
		if (healthBar.GetComponent<Image>().fillAmount < 1.0f) 
		{
			healthBar.GetComponent<Image>().fillAmount = healthBar.GetComponent<Image>().fillAmount + regenHealth;
		}
	}

	private void PlayAttackSound()
	{
		// Unlike playAttackSound, the private sound methods play only when UserPrefs.isSound is
		// on.
		if(UserPrefs.isSound)
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PLAYERATTACKSOUND);
	}

	private void PlayEatSound()
	{
		if(UserPrefs.isSound)
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PLAYEREATSOUND);
	}

	public void LeaveRightFootPrint()
	{

		if(UserPrefs.isSound)
			SingeltonBase<SoundManager>.Instance.playPlayerSound(0);
		
		// Applies the original startRotation plus however far the player has turned since Start.
		// For example, a yaw of 90 at Start with startRotation 0 gives an offset of 90, so a later
		// yaw of 120 yields 30 degrees, about 0.52 radians. Stop then Play restarts the emission
		// at the new angle.
		dinoRightFootPrint.startRotation = (playerTransform.eulerAngles.y - rightPrintRotationOffset) * Mathf.Deg2Rad;
		dinoRightFootPrint.Stop();
		dinoRightFootPrint.Play();
	}
	
	public void LeaveLeftFootPrint()
	{

		if(UserPrefs.isSound)
		SingeltonBase<SoundManager>.Instance.playPlayerSound(0);
		
		dinoLeftFootPrint.startRotation= (playerTransform.eulerAngles.y - leftPrintRotationOffset) * Mathf.Deg2Rad;
		dinoLeftFootPrint.Stop();
		dinoLeftFootPrint.Play();
	} 

	public void ThrowPreyEvent()
	{
		// Random.Range over ints excludes the upper bound, so the roll is 0 or 1 and prey is
		// thrown on about half of the calls.
		if(Random.Range(0,2).Equals(0))
		{
			playerTransform.GetComponentInChildren<NPCDetectorCougarEdition>().ThrowPrey();
		}
	}

}
