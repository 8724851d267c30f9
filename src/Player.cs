/*
 * Base class for the controllable character. It gathers scene objects and components, and each
 * call to NavigatePlayer turns the joystick's y into forward or backward movement through the
 * CharacterController and its x into yaw. How far y is pushed sets the animation blend, the
 * background volume and the speed. InitializeJoystick and InitializeComponents must both run
 * before NavigatePlayer, because they assign anim, joystick, controller and
 * runningEffectController. Once Variables.points reach the current level's target, the input is
 * forced to zero so the character stops.
 */
using UnityEngine;
using UnityEngine.UI;
using RAIN.Core;
using RAIN.Action;
using RAIN.Minds;
using RAIN.Perception;
using RAIN.Representation;
using RAIN.Perception.Sensors;
using RAIN.Navigation.NavMesh;
using RAIN.Serialization;
using RAIN.Belief;
using RAIN.Navigation.Graph;
using RAIN.Navigation;

public class Player : MonoBehaviour {

	protected EventHandler eventHandler;
	protected CharacterController controller;
	protected GameObject playerObject;
	protected Transform playerTransform;
	protected Rigidbody playerRigidbody;
	protected PlayerAnimation playerAnimation;
	protected PlayerHealth playerHealth;

	private float swimSpeed;
	private Vector3 moveDirection;
	private Vector3 restrictedRotationY;
	private Vector3 eulerAngles;

	private PlayerController control;
	private NPCDetector npcDetector;
	private PointsManager pointsManager;
	private GameObject manager;

	private GameObject TutorialPopup;


	[HideInInspector]
	public EasyMobileJoystick joystick;

	private bool isJoystickTutorialPopupAppeared;

	private PlayerRunningEffectController runningEffectController;

	private float turnSpeed = 65.0f;
	private float Gravity = 200;
	protected Animator anim;
	private float moveSpeed = 10.0f;

	private float x;
	private float y;

	/// <summary>
	/// Awake runs before any Start, so the Manager lookup is done before subclasses initialize.
	/// </summary>
	void Awake()
	{
		manager = GameObject.FindWithTag("Manager");
		pointsManager = manager.GetComponent<PointsManager>();
	}

	public void InitializeJoystick()
	{
		anim = GetComponent<Animator>();
		x=y=0f;
		joystick = GameObject.FindWithTag("Joystick").GetComponent<EasyMobileJoystick>();
		TutorialPopup = GameObject.Find("JoystickPopup");
		// Outside level 0 the tutorial popup is hidden at once. On level 0 its image and first
		// child's text are shown, and setJoystickPopupFalse hides them after eight seconds.
		if(UserPrefs.currentLevel!=0)
		{
			TutorialPopup.SetActive(false);
		}
		else
		{
			TutorialPopup.GetComponent<Image>().enabled = true;
			TutorialPopup.transform.GetChild(0).GetComponent<Text>().enabled=true;
			Invoke("setJoystickPopupFalse",8.0f);	
		}
		isJoystickTutorialPopupAppeared = false;
	}

	public void InitializeComponents()
	{

		npcDetector = FindObjectOfType<NPCDetector>();
		control = FindObjectOfType<PlayerController>();

		playerObject = gameObject;
		playerTransform = transform;
		playerRigidbody = GetComponent<Rigidbody>();

		// The health model starts at 20 points.
		playerAnimation = new PlayerAnimation(GetComponent<Animator>());
		playerHealth = new PlayerHealth(20);

		controller = GetComponent<CharacterController>();

		runningEffectController = GetComponent<PlayerRunningEffectController>();
	}

	/// <summary>
	/// Stores the swim speed and resets turnSpeed to 65 degrees per second.
	/// </summary>
	public void IntializeParamters(float speed)
	{
		swimSpeed = speed;
		turnSpeed = 65.0f;
	}

	public void NavigatePlayer()
	{

			// Reaching the level's target points stops the run sound here, and the check below
			// zeroes the input.
			if (Variables.points >= Constants.LevelTargetPoints[UserPrefs.currentLevel]) {
					SingeltonBase<SoundManager>.Instance.stopRunSound ();
			}
			// Input is read only while points are non-negative; otherwise x and y keep the
			// previous frame's values.
			if(Variables.points>=0)
			{
				x = joystick.position.x;
				y = joystick.position.y;
			}
			if(Variables.points>=Constants.LevelTargetPoints[UserPrefs.currentLevel])
			{
				x=0;
				y=0;
			}

			// On level 0, the first non-zero input marks the player as moved and hides the
			// tutorial popup for good.
			if( UserPrefs.currentLevel == 0 && !isJoystickTutorialPopupAppeared )
			{
				if(x!=0 || y!=0)
				{
					Variables.hasPlayerMoved = true;
					isJoystickTutorialPopupAppeared = true;
					TutorialPopup.SetActive(false);
				}
			}

			// There are three forward speed tiers: above 0.01 and below 0.4 moves at 4, from 0.4
			// to below 0.8 at 8, and anything higher at 14. For example, y = 0.5 sets moveSpeed 8
			// and MovementFactor 0.66.
			if(y>0)
			{
				if(y>0.01f && y < 0.4f)
				{
					//run slow
					runningEffectController.stopRunEffect();
					SingeltonBase<SoundManager>.Instance.stopRunSound ();
					SingeltonBase<SoundManager>.Instance.BackgroundSoundSource.volume= 0.71f;
					GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().speed = 1.0f;
					moveSpeed = 4.0f;
					anim.SetFloat("MovementFactor",0.33f);
					anim.SetBool("IsMove",true);
				}
				else if(y >= 0.4f && y < 0.8f)
				{

					if (anim.GetCurrentAnimatorStateInfo (0).IsName ("MovementBlendTree")) {
						SingeltonBase<SoundManager>.Instance.BackgroundSoundSource.volume = 0.45f;
					}
					moveSpeed = 8.0f;
					anim.SetFloat("MovementFactor",0.66f);
					anim.SetBool("IsMove",true);
				}
				else
				{
					if (anim.GetCurrentAnimatorStateInfo (0).IsName ("MovementBlendTree")) {
						SingeltonBase<SoundManager>.Instance.BackgroundSoundSource.volume = 0.45f;
					}
					GameObject.FindWithTag("Player").GetComponent<Animator>().speed = 1.0f;
					moveSpeed=14.0f;
					anim.SetFloat("MovementFactor",1.0f);
					anim.SetBool("IsMove",true);
				}
			}
			else if(y<0)
			{
				// Backing up passes the negative y straight to MovementFactor and moves at a fixed
				// 2.5.
				anim.SetFloat("MovementFactor",y);
				anim.SetBool("IsMove",true);
				moveSpeed = 2.5f;
				SingeltonBase<SoundManager>.Instance.BackgroundSoundSource.volume= 0.45f;
			}
			else if(y==0)
			{
				anim.SetFloat("MovementFactor",y);
				anim.SetBool("IsMove",false);
				moveSpeed = 0.0f;
				SingeltonBase<SoundManager>.Instance.stopRunSound ();
			}
			
			// The vector is local forward scaled by y and then by moveSpeed, with gravity
			// subtracted in y. For y = 0.5 at speed 8 the forward part is 4, and at 60 fps gravity
			// subtracts about 3.3, before Move scales the whole vector by deltaTime again.
			moveDirection = new Vector3(0, 0, y);
			moveDirection = transform.TransformDirection(moveDirection);
			moveDirection *= moveSpeed;
			moveDirection.y -= Gravity * Time.deltaTime;
			
			// Movement and turning are skipped while either attack bool is set on the animator.
			if(!anim.GetBool("NormalAttack") && !anim.GetBool("Attack"))
			{
				runningEffectController.playRunEffect();
				// Turning also needs y outside the 0.01 dead zone, so x alone never rotates the
				// player; x = 1 turns at 65 degrees per second.
				if(y>0.01f || y<-0.01f)
				{
					controller.Move(moveDirection * Time.deltaTime);
					transform.Rotate(0, x * turnSpeed * Time.deltaTime, 0);

					// Height is clamped to the range 0 to 1.4 after each move.
					transform.position = new Vector3 (transform.position.x, Mathf.Clamp (transform.position.y, 0, 1.4f), transform.position.z);
				}
			}
			else
			{
				runningEffectController.stopRunEffect();
			}

	}

	public void Attack()
	{
		if(!playerHealth.getDeathStatus())
		{
		}
	}

	public void GetHit(int damage,int hitTrigger)
	{
	}

	public void HitAnimation()
	{
		playerAnimation.GetHitAnimation();
	}

	void restartGamePlay()
	{
		// Reloads the scene named mountain_lion.
		Application.LoadLevel("mountain_lion");
	}

	void setJoystickPopupFalse()
	{
		TutorialPopup.SetActive(false);
	}
}
