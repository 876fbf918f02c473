// Plays the engine's part through the stand-in in stubs/: builds the objects a scene would hold,
// calls Start on every script, then runs frames and prints what the scripts changed.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds every object the scripts use, wires the sticks to the horse and camera, and sends Start
/// once at the end; Frame then stands in for one engine frame, and the tests build one of these per
/// fact.
/// </summary>
public class Scene
{
	public Transform horse;
	public PlayerJoyStickMouse mouseStick;
	public PlayerJoyStick touchStick;
	public AudioScript audioScript;
	public WheelBehaviour cart;
	public GameObject arrow;
	/// <summary>
	/// Every object made through Create, in creation order; Send walks this list, so Start and
	/// Update reach scripts in the order the objects were built.
	/// </summary>
	private List<GameObject> objects=new List<GameObject>();

	public Scene()
	{
		// The global stubs are set before Send("Start") at the end, so any script reading them in
		// Start sees these values; at 800 by 480, Point(0.1, 0.15) gives (80, 72) pixels.
		Screen.width=800;
		Screen.height=480;
		Time.deltaTime=0.02f;
		Application.platform=RuntimePlatform.LinuxPlayer;
		Input.touches=new Touch[0];
		GameObject camera=Create("Main Camera");
		GameObject horseObject=Create("Horse");
		// The tests expect a cart collision with this object to count, and one with the untagged
		// arrow not to.
		horseObject.tag="Player";
		horseObject.AddComponent<Animation>();
		horseObject.AddComponent<ClickListeners>();
		horse=horseObject.AddComponent<CharacterController>().transform;
		// The sticks sit apart so each has its own hit area: at size 0.2 the mouse stick covers x
		// 0.0 to 0.2 and the touch stick x 0.25 to 0.45, so a finger at x 0.35 hits only the touch
		// stick.
		mouseStick=Stick("MouseJoystick",0.1f).AddComponent<PlayerJoyStickMouse>();
		mouseStick.player=horse;
		mouseStick.MainCamera=camera;
		touchStick=Stick("TouchJoystick",0.35f).AddComponent<PlayerJoyStick>();
		touchStick.player=horse;
		touchStick.MainCamera=camera;
		GameObject hud=Create("HudCamera");
		hud.AddComponent<AudioSource>();
		audioScript=hud.AddComponent<AudioScript>();
		// The tests expect clip 11 to play when the horse hits the cart, so the array needs at
		// least 12 entries.
		audioScript.audioClips=new AudioClip[12];
		for(int i=0;i<12;i++)
			audioScript.audioClips[i]=new AudioClip();
		GameObject cartObject=Create("Cart");
		cartObject.tag="Cart";
		// Starts kinematic; the tests expect the horse's hit to turn this off.
		cartObject.AddComponent<Rigidbody>().isKinematic=true;
		cart=cartObject.AddComponent<WheelBehaviour>();
		arrow=Create("Arrow");
		cart.Arrow=arrow;
		// Sent last, after every field is wired, so each script's Start already sees its player,
		// camera, arrow and clips.
		Send("Start");
	}

	GameObject Create(string name)
	{
		GameObject gameObject=new GameObject(name);
		objects.Add(gameObject);
		return gameObject;
	}

	// A joystick resting at (x, 0.15), so that it can be pushed above and below the 0.11 line.
	GameObject Stick(string name,float x)
	{
		GameObject stick=Create(name);
		GUITexture texture=stick.AddComponent<GUITexture>();
		texture.size=new Vector2(0.2f,0.2f);
		texture.transform.position=new Vector3(x,0.15f,0);
		return stick;
	}

	void Send(string message)
	{
		foreach(GameObject gameObject in objects)
			gameObject.SendMessage(message);
	}

	/// <summary>
	/// Calls Update on every script. A mouse press or release lasts this frame only.
	/// </summary>
	public void Frame()
	{
		Send("Update");
		// Cleared after Send, not before, so a flag the caller sets reaches every script's Update
		// in this frame.
		Input.mouseButtonDown=false;
		Input.mouseButtonUp=false;
	}

	public void Collide(GameObject other)
	{
		// Only the cart hears the collision, with the given object as the other party; the other
		// object gets no message.
		cart.gameObject.SendMessage("OnCollisionEnter",new Collision { gameObject=other });
	}

	/// <summary>
	/// A point given in screen fractions, in pixels.
	/// </summary>
	public static Vector2 Point(float x,float y)
	{
		return new Vector2(x*Screen.width,y*Screen.height);
	}
}

public class Program
{
	static Scene scene;

	static void Main()
	{
		scene=new Scene();
		// Pressed at the mouse stick's resting centre, inside its hit area.
		Input.mousePosition=Scene.Point(0.1f,0.15f);
		Input.mouseButtonDown=true;
		Run("mouse pressed",1);
		// Still held at y 0.4, outside the stick's area, so the knob is dragged forward.
		Input.mousePosition=Scene.Point(0.1f,0.4f);
		Run("mouse pushed forward",2);
		Input.mousePosition=Scene.Point(0.1f,0);
		Run("mouse pulled back",3);
		Input.mouseButtonUp=true;
		Run("mouse released",1);
		// (0.35, 0.22) lies inside the touch stick's area, which spans y 0.05 to 0.25.
		Input.touches=new Touch[] { new Touch { position=Scene.Point(0.35f,0.22f) } };
		Run("touch held",3);
		Input.touches=new Touch[0];
		Run("touch lifted",1);
		scene.Collide(scene.horse.gameObject);
		Print("horse runs into the cart");
	}

	static void Run(string step,int frames)
	{
		for(int i=0;i<frames;i++)
		{
			scene.Frame();
			Print(step);
		}
	}

	static void Print(string step)
	{
		// The arrow shows as destroyed through the implicit bool conversion, and the playing clip
		// by its index in audioClips.
		AudioSource hudAudio=scene.audioScript.GetComponent<AudioSource>();
		Console.WriteLine("{0}: mouse knob {1}, touch knob {2}, horse at {3} facing {4}, {5}, isHorseMoving {6}, CarrotCount {7}",
			step,scene.mouseStick.transform.position,scene.touchStick.transform.position,scene.horse.position,scene.horse.forward,
			Playing(),StaticVariables.isHorseMoving,StaticVariables.CarrotCount);
		Console.WriteLine("    cart {0}, kinematic {1}, arrow destroyed {2}, clip playing {3}",scene.cart.gameObject.tag,
			scene.cart.GetComponent<Rigidbody>().isKinematic,!scene.arrow,hudAudio.isPlaying ? Array.IndexOf(scene.audioScript.audioClips,hudAudio.clip).ToString() : "none");
	}

	/// <summary>
	/// Tries the three names in order and returns the first that is playing; the stub Animation
	/// holds one playing name, so at most one matches.
	/// </summary>
	static string Playing()
	{
		foreach(string clip in new string[] {"Idle","Trot","Gallop"})
			if(scene.horse.animation.IsPlaying(clip))
				return clip;
		return "no clip";
	}
}
