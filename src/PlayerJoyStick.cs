/*
 * Drives the player's horse from an on-screen touch stick. A touch that hits this object's GUI
 * texture captures that finger, and each frame its screen position, divided by screen size, sets
 * the stick within maxJoyDelta of its rest point. The offset picks a gait animation and turns and
 * moves the CharacterController. Lifting every finger, or sliding the stick's finger onto the
 * right half of the screen, recentres the stick and plays idle. StaticVariables flags are shared:
 * game_Pause gates all input, isHorseAnimatingJumporRearUp blocks animation and camera changes,
 * and isStandAnimRunning blocks movement.
 */
using UnityEngine;

public class PlayerJoyStick : MonoBehaviour
{
	public Transform player;
	private CharacterController controller;
	public GameObject MainCamera;
	
	private bool isMovingBackWard;
	/// <summary>
	/// Rest point, read once in Start; touch positions are divided by screen size before being
	/// compared with it, so it is in 0..1 screen units.
	/// </summary>
	private Vector3 joystickOrigionalpos;
	/// <summary>
	/// x holds the negated vertical stick offset and z the horizontal offset; moveHorseWithRotation
	/// reads both.
	/// </summary>
	private Vector3 joyDelta;
	private Transform joyTrans;

	private bool isJoyStickTouched;
	private float distanceSpeed;

	private float speed = 1.0f;
	public float playerSpeed = 0.5f;
	public float maxJoyDelta = 0.05f;
	/// <summary>
	/// Index into Input touches for the stick's finger, or -1 when no finger holds it.
	/// </summary>
	private int touchToWatch = -1;
	private int fingerId;
	private string[] AnimationClipsIdle;	
	private string[] AnimationClipsWalk;
	/// <summary>
	/// Starts at 3, then cycles 4, 5, 1, 2, 3...; index 0 is never reached again after wrapping.
	/// </summary>
	private int animIndex=3;
	
	
	
	private AudioScript mAudioScript;

	void Start ()
	{

		joyTrans=transform;
		joystickOrigionalpos=transform.position;
		controller=player.gameObject.GetComponent<CharacterController>();

		AnimationClipsIdle = new string[] {"Idle","Idle","Idle","Idle","Idle","Idle"};	
		AnimationClipsWalk = new string[] {"Trot","Trot","Gallop"};
				
		  
	 }

	void Update ()
	{
				if (player.animation.IsPlaying ("Gallop")) {
						player.animation ["Gallop"].speed = 1.3f;
				}
		if(StaticVariables.game_Pause==false)
		{
	     // A new finger is captured only while the stick is free; the first touch over the texture
	     // wins.
	     if(Input.touchCount>0 && !isJoyStickTouched)
			{
			  	for(int i=0; i < Input.touchCount; i++ )
					{
			
					 if(guiTexture!=null)
					 if(guiTexture.HitTest(Input.GetTouch(i).position))
			  			 {
						   isJoyStickTouched=true;
					  	   StaticVariables.isTouch=true;

							touchToWatch=i;
							fingerId=Input.GetTouch(i).fingerId;
				         	break;
			    		  }
			           }
			}
			else if(Input.touchCount==0 && isJoyStickTouched)
			{	
				// Every finger lifted: release the stick and stop the horse.
				isJoyStickTouched=false;
				StaticVariables.isTouch=false;
				joyTrans.position=joystickOrigionalpos;
				touchToWatch=-1;
				StaticVariables.isHorseMoving=false;
				runIdleAnim();
			}
			
			if(isJoyStickTouched && Input.touchCount>0)
			{
					// Touches shift down when an earlier finger lifts, so the stick's finger is found
					// by its fingerId. It lifting, or sliding to the right half of the screen, lets
					// go of the stick and plays idle.
					touchToWatch=-1;
					for(int i=0; i < Input.touchCount; i++ )
						if(Input.GetTouch(i).fingerId==fingerId)
							touchToWatch=i;
					if(touchToWatch!=-1 && Input.GetTouch(touchToWatch).position.x<Screen.width/2)
					{		
						joyTrans.position=moveJoyStick();
						moveHorseWithRotation();
					}
					else 
					{
						isJoyStickTouched=false;
						StaticVariables.isTouch=false;
						joyTrans.position=joystickOrigionalpos;
						StaticVariables.isHorseMoving=false;
						runIdleAnim();
					}
						
			}
		}

	}
	
	Vector3 moveJoyStick()
	{	
		// Example: rest (0.1, 0.1), touch at x 300 of a 1000 px width with the y fraction also 0.1
		// gives an offset of (0.2, 0). That is clamped to (0.05, 0), so the stick is at (0.15,
		// 0.1), joyDelta is (0, 0, 0.05) and distanceSpeed is 0.05, giving speed 2 and a trot.
		float positionX=Input.GetTouch(touchToWatch).position.x/Screen.width;		
		float positionY=Input.GetTouch(touchToWatch).position.y/Screen.height;
		
		Vector3 clampedVector=Vector3.ClampMagnitude(new Vector3((positionX-joystickOrigionalpos.x),
		( positionY-joystickOrigionalpos.y),0),maxJoyDelta)+joystickOrigionalpos;
		
		 joyDelta = new Vector3(-1*(clampedVector.y-joystickOrigionalpos.y),0, clampedVector.x-joystickOrigionalpos.x);

		distanceSpeed=Vector3.Distance(clampedVector,joystickOrigionalpos);
		// joyTrans.position is still last frame's stick, because Update assigns the new clamped
		// vector only after this returns.
		if(joyTrans.position.y<0.11)
		{
			isMovingBackWard=true;
		}
		else
		{
			isMovingBackWard=false;
		}
		// Below 0.04 or backward: speed 1 with clip index 1. From 0.04 to 0.07: speed 2 with index
		// 0. Above 0.07: speed 3 with Gallop, which needs maxJoyDelta raised above 0.07, because
		// the clamp caps distanceSpeed at maxJoyDelta.
		if(distanceSpeed<0.040 || isMovingBackWard)
		{
			speed=1;
			runWalkAnim(1);	
			
		}
		else if(distanceSpeed>=0.040 && distanceSpeed<=0.07)
		{
			speed=2;
			runWalkAnim(0);	
		}
		else if (distanceSpeed>0.07)
		{
			speed=3;
			runWalkAnim(2);
		}

		if(!StaticVariables.isHorseAnimatingJumporRearUp)
		MainCamera.SetActive(true);
		
		return clampedVector;
	}

	public void runIdleAnim()
	{	if(!StaticVariables.isHorseAnimatingJumporRearUp){
		player.animation.Play(AnimationClipsIdle[animIndex]);		
		animIndex++;
		if(animIndex>5)
		{
			animIndex=1;	
		}}
			
	}

	public void runWalkAnim(int animIndexX)
	{	
		if(!StaticVariables.isHorseAnimatingJumporRearUp){
			player.animation.Play(AnimationClipsWalk[animIndexX]);		
		}
			
	}
	public void moveHorseWithRotation()
	{
		if(!StaticVariables.isStandAnimRunning){
		// Rotate takes degrees per call, here applied once per frame: joyDelta.z 0.05 at speed 2
		// turns 1 degree.
		player.Rotate(player.up*joyDelta.z*speed*10);
		// Both -1 factors cancel, so pushing the stick up moves the horse forward and pushing it
		// right moves it right. For example, an upward offset of 0.05 at speed 3 and playerSpeed
		// 0.5 gives 0.05 × 0.5 × 3 × 15 = 1.125 units per second.
		controller.Move((player.forward*joyDelta.x-player.right*joyDelta.z)*playerSpeed*Time.deltaTime*-1*speed*15);
			StaticVariables.isHorseMoving=true;
		}
	}

	
}
