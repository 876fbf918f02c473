/*
 * Xunit facts drive the scene through the Input fields and Scene.Frame, then check stick and horse
 * positions, the horse's animation, the shared StaticVariables flags and the cart's state.
 * Parallel runs are turned off because Input, Screen, Time, Application and StaticVariables are
 * static and every fact writes them. The constructor runs before each fact and rebuilds the scene,
 * which also sets the platform back to LinuxPlayer after the Android fact.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization=true)]

// The scripts built and driven as the example does it; the state they share is set anew in each test.
public class ScriptTests
{
	Scene scene;
	/// <summary>
	/// These match the centres Scene.Stick gives the two sticks.
	/// </summary>
	Vector3 mouseRest=new Vector3(0.1f,0.15f,0);
	Vector3 touchRest=new Vector3(0.35f,0.15f,0);

	public ScriptTests()
	{
		StaticVariables.reset();
		// The reset fact shows that reset leaves game_Pause alone, so pause and sound are set here
		// by hand.
		StaticVariables.game_Pause=false;
		StaticVariables.soundsEnabled=true;
		scene=new Scene();
	}

	static void Touches(params Touch[] touches)
	{
		Input.touches=touches;
	}

	static Touch Finger(float x,float y,int fingerId=0,TouchPhase phase=TouchPhase.Stationary)
	{
		return new Touch { position=Scene.Point(x,y), fingerId=fingerId, phase=phase };
	}

	/// <summary>
	/// Both button flags are set on every call, so a press or release from an earlier call can't
	/// carry over.
	/// </summary>
	void MouseFrame(float x,float y,bool down=false,bool up=false)
	{
		Input.mousePosition=Scene.Point(x,y);
		Input.mouseButtonDown=down;
		Input.mouseButtonUp=up;
		scene.Frame();
	}

	void AssertLetGo(MonoBehaviour stick,Vector3 rest)
	{
		Assert.Equal(rest,stick.transform.position);
		Assert.True(scene.horse.animation.IsPlaying("Idle"));
	}

	[Fact]
	public void TouchStickFollowsFingerThenLetsGoWhenLifted()
	{
		Touches(Finger(0.35f,0.23f));
		scene.Frame();
		// The knob may move at most maxJoyDelta from rest; 1e-6 allows for float rounding.
		Assert.True(Vector3.Distance(scene.touchStick.transform.position,touchRest)<=scene.touchStick.maxJoyDelta+1e-6f);
		Assert.True(scene.touchStick.transform.position.y>touchRest.y);
		Assert.True(scene.horse.position.z>0);
		Assert.True(scene.horse.animation.IsPlaying("Trot"));
		Assert.True(StaticVariables.isHorseMoving);
		Touches();
		scene.Frame();
		AssertLetGo(scene.touchStick,touchRest);
		Assert.False(StaticVariables.isHorseMoving);
	}

	[Fact]
	public void MouseStickMovesHorseForwardThenLetsGoOnRelease()
	{
		MouseFrame(0.1f,0.15f,true);
		MouseFrame(0.1f,0.4f);
		float z=scene.horse.position.z;
		MouseFrame(0.1f,0.4f);
		// Measured between the second and third frames of the push: 0.5 × 1.5 × 0.02 = 0.015 per
		// frame, to four decimal places.
		Assert.Equal(0.5f*1.5f*Time.deltaTime,scene.horse.position.z-z,4);
		Assert.True(scene.horse.animation.IsPlaying("Trot"));
		MouseFrame(0.1f,0.4f,false,true);
		AssertLetGo(scene.mouseStick,mouseRest);
		Assert.False(StaticVariables.isHorseMoving);
	}

	[Fact]
	public void PlayerRunningIntoCartCountsItAndPlaysClip11()
	{
		scene.Collide(scene.horse.gameObject);
		Assert.Equal(1,StaticVariables.CarrotCount);
		Assert.Equal("Untagged",scene.cart.gameObject.tag);
		Assert.False(scene.cart.GetComponent<Rigidbody>().isKinematic);
		// This uses the implicit bool conversion, which is false once the arrow is destroyed.
		Assert.False(scene.arrow);
		AudioSource hudAudio=scene.audioScript.GetComponent<AudioSource>();
		Assert.True(hudAudio.isPlaying);
		Assert.Same(scene.audioScript.audioClips[11],hudAudio.clip);
	}

	[Fact]
	public void ResetClearsAnimationFlagsAndCarrotsOnly()
	{
		StaticVariables.isHorseMoving=StaticVariables.isHorseAnimatingJumporRearUp=StaticVariables.isStandAnimRunning=StaticVariables.isCameraShake=true;
		StaticVariables.CarrotCount=3;
		StaticVariables.mScore=7;
		StaticVariables.game_Pause=true;
		StaticVariables.reset();
		Assert.False(StaticVariables.isHorseMoving||StaticVariables.isHorseAnimatingJumporRearUp||StaticVariables.isStandAnimRunning||StaticVariables.isCameraShake);
		Assert.Equal(0,StaticVariables.CarrotCount);
		Assert.Equal(7,StaticVariables.mScore);
		Assert.True(StaticVariables.game_Pause);
	}

	[Fact]
	public void PausedGameIgnoresTouchStick()
	{
		StaticVariables.game_Pause=true;
		Touches(Finger(0.35f,0.23f));
		scene.Frame();
		Assert.Equal(touchRest,scene.touchStick.transform.position);
		Assert.Equal(0,scene.horse.position.z);
	}

	[Fact]
	public void TouchStickWatchesItsOwnFingerNotTouchZero()
	{
		// Finger 0 at (0.8, 0.5) is outside both sticks; only finger 1 touches the touch stick.
		Touches(Finger(0.8f,0.5f),Finger(0.35f,0.23f,1));
		scene.Frame();
		Assert.True(scene.horse.position.z>0);
		// The first finger lifts, so the stick's finger is touch 0 now.
		Touches(Finger(0.35f,0.07f,1));
		scene.Frame();
		Assert.True(scene.touchStick.transform.position.y<touchRest.y);
		// Finger 1 stays down but moves to x 0.7, outside the stick's area, and the test expects
		// the stick to let go.
		Touches(Finger(0.8f,0.5f,2),Finger(0.7f,0.23f,1));
		scene.Frame();
		AssertLetGo(scene.touchStick,touchRest);
		Assert.False(StaticVariables.isHorseMoving||StaticVariables.isTouch);
		// The stick's own finger lifts while another stays down.
		Touches(Finger(0.8f,0.5f,2),Finger(0.35f,0.23f,3));
		scene.Frame();
		Touches(Finger(0.8f,0.5f,2));
		scene.Frame();
		AssertLetGo(scene.touchStick,touchRest);
	}

	[Fact]
	public void MouseStickBelowLineGoesBackwardAndFarPushGallops()
	{
		MouseFrame(0.1f,0.06f,true);
		float z=scene.horse.position.z;
		MouseFrame(0.1f,0.06f);
		// At y 0.06, below the 0.11 line, the horse is expected to step back 20 × 0.02 = 0.4 per
		// frame.
		Assert.Equal(-20*Time.deltaTime,scene.horse.position.z-z,4);
		// With maxJoyDelta lowered to 0.1, the push to y 0.4 is expected to give Gallop at speed
		// 1.3.
		scene.mouseStick.maxJoyDelta=0.1f;
		MouseFrame(0.1f,0.4f);
		MouseFrame(0.1f,0.4f);
		Assert.True(scene.horse.animation.IsPlaying("Gallop"));
		Assert.Equal(1.3f,scene.horse.animation["Gallop"].speed);
	}

	[Fact]
	public void MouseStickOnAndroidFollowsTouchAndLetsGoWhenItEnds()
	{
		Application.platform=RuntimePlatform.Android;
		Touches(Finger(0.1f,0.23f,3));
		scene.Frame();
		Assert.True(scene.horse.position.z>0);
		Touches(Finger(0.1f,0.23f,3,TouchPhase.Ended));
		scene.Frame();
		AssertLetGo(scene.mouseStick,mouseRest);
	}

	[Fact]
	public void CartIgnoresOtherObjectsSecondHitsAndMutedSound()
	{
		// The arrow is untagged, so nothing is expected to be counted.
		scene.Collide(scene.arrow);
		Assert.Equal(0,StaticVariables.CarrotCount);
		StaticVariables.soundsEnabled=false;
		scene.Collide(scene.horse.gameObject);
		Assert.False(scene.audioScript.GetComponent<AudioSource>().isPlaying);
		// A second hit by the horse is expected to leave the count at 1.
		scene.Collide(scene.horse.gameObject);
		Assert.Equal(1,StaticVariables.CarrotCount);
	}
}
