/*
 * Same horse control as the touch stick, but it reads touches on Android and iPhone and the left
 * mouse button elsewhere. On mobile the held state is rebuilt each frame from the touches over the
 * GUI texture. Elsewhere, a click on the texture holds the stick until the button is released
 * anywhere. While held, moveJoyStick and moveHorseWithRotation run every frame. The horizontal
 * offset turns the horse, and travel follows only its local forward axis: reverse when the stick
 * sits low, otherwise forward.
 */
using UnityEngine;

public class PlayerJoyStickMouse : MonoBehaviour {

	public Transform player;
	
	public bool isMovingBackWard;
	public	GameObject MainCamera;
	private Vector3 joystickOrigionalpos;
	private Vector3 joyDelta;
	private Transform joyTrans;
	
	private bool isJoyStickTouched;
	private float distanceSpeed;
	
	private ClickListeners mClickListener;
	private float speed = 1.0f;
	public float playerSpeed = 0.5f;
	public float maxJoyDelta = 0.05f;
	
	private string[] AnimationClipsIdle;	
	private string[] AnimationClipsWalk;
	private int animIndex=3;
  /// <summary>
  /// Screen position of the last touch seen over the texture; on mobile, moveJoyStick uses it in
  /// place of the mouse.
  /// </summary>
  private Vector3 TouchPosition;
	private CharacterController controller;
  private int fingerId;
	
	private AudioScript mAudioScript;
	void Start () {
		mClickListener=player.GetComponent<ClickListeners>();
		joyTrans=transform;
		joystickOrigionalpos=transform.position;
		
		AnimationClipsIdle = new string[] {"Idle","Idle","Idle","Idle","Idle","Idle"};	
		AnimationClipsWalk = new string[] {"Trot","Trot","Gallop"};
		controller=player.GetComponent<CharacterController>();
	 }
	void Update () {
	   if (player.animation.IsPlaying ("Gallop")) {
		    player.animation ["Gallop"].speed = 1.3f;
	  }
	   if(Application.platform==RuntimePlatform.Android || Application.platform==RuntimePlatform.IPhonePlayer)
	 	 {
			   // Cleared every frame, so on mobile the stick moves only in frames where some touch
			   // lies over the texture.
			   isJoyStickTouched=false;
			for(int i=0; i < Input.touchCount; i++ )
			{
		 		if(guiTexture!=null)				
			  	if(guiTexture.HitTest(Input.GetTouch(i).position) && !isJoyStickTouched)
			  	   {
				    TouchPosition=Input.GetTouch(i).position;
				    isJoyStickTouched=true;
            fingerId=Input.GetTouch(i).fingerId;
				}
				// When the held finger ends, fingerId becomes -1 so no later touch matches it
				// until a new one is captured.
				if(Input.GetTouch(i).phase== TouchPhase.Ended)
					if(Input.GetTouch(i).fingerId==fingerId)
					{
				      isJoyStickTouched=false;	
							joyTrans.position=joystickOrigionalpos;
							fingerId=-1;
							runIdleAnim();
					}
										
			}
			
		}
		else if(Input.GetMouseButtonDown(0))
		{
			if(guiTexture!=null)
			{
				if(guiTexture.HitTest(Input.mousePosition))
				{
					// Only the press needs to hit the texture; after that the mouse may leave it
					// and still steers.
					isJoyStickTouched=true;
				}									
			}
			
		}
		else if(Input.GetMouseButtonUp(0))
		{
			// Releasing the mouse button anywhere recentres the stick and stops the horse.
			isJoyStickTouched=false;
			joyTrans.position=joystickOrigionalpos;
			StaticVariables.isHorseMoving=false;
			runIdleAnim();
		}
		
		 if(isJoyStickTouched)
		{
			joyTrans.position=moveJoyStick();
			moveHorseWithRotation();
		}
		
	}
	
	Vector3 moveJoyStick()
	{		
	  // Mouse position by default, replaced below on mobile.
	  float positionX=Input.mousePosition.x/Screen.width;		
		float positionY=Input.mousePosition.y/Screen.height;
		if(Application.platform==RuntimePlatform.Android || Application.platform==RuntimePlatform.IPhonePlayer)
		{
			positionX=TouchPosition.x/Screen.width;
		  positionY=TouchPosition.y/Screen.height;
		}
			
		
		Vector3 clampedVector=Vector3.ClampMagnitude(new Vector3((positionX-joystickOrigionalpos.x),
		( positionY-joystickOrigionalpos.y),0),maxJoyDelta)+joystickOrigionalpos;
		
		joyDelta = new Vector3(-1*(clampedVector.y-joystickOrigionalpos.y),0, clampedVector.x-joystickOrigionalpos.x);

		distanceSpeed=Vector3.Distance(clampedVector,joystickOrigionalpos);
		if(joyTrans.position.y<0.11)
		{
			isMovingBackWard=true;
		}
		else
		{
			isMovingBackWard=false;
		}
		// Same distance bands as the touch stick, with speeds 0.5, 1.5 and 3.
		if(distanceSpeed<0.04 || isMovingBackWard)
		{
			speed=.5f;
			runWalkAnim(1);	
			
		}
		else if(distanceSpeed>=0.04 && distanceSpeed<=0.07)
		{
			speed=1.5f;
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
	{	
		if(!StaticVariables.isHorseAnimatingJumporRearUp){
			player.animation.Play(AnimationClipsIdle[animIndex]);		
			animIndex++;
			if(animIndex>5)
			{
				animIndex=1;	
			}
		}	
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
		
			player.Rotate(player.up*joyDelta.z*speed*10);
		  // Reverse runs at a fixed 20 units per second, regardless of speed or playerSpeed.
		  // Forward runs at playerSpeed × speed, for example 0.5 × 1.5 = 0.75 units per second.
		  // The vertical offset only chooses between the two.
		  if(isMovingBackWard)
				controller.Move(player.TransformDirection(Vector3.forward*Time.deltaTime*20*-1));
			else
				controller.Move(player.TransformDirection(Vector3.forward*Time.deltaTime*playerSpeed*speed));

			StaticVariables.isHorseMoving=true;
			
		}
		
	}

	

}
