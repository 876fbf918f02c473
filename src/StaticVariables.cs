/*
 * Static flags and counters shared across scripts and kept between scenes. The joystick scripts
 * publish isTouch and isHorseMoving and read game_Pause and the animation flags, and
 * WheelBehaviour increments CarrotCount. reset() clears the movement and animation flags and
 * CarrotCount, leaving the score, other counters, HorseId and mode as they are.
 */
using UnityEngine;

public class StaticVariables
{
	public static bool isHorseMoving;
	public static int mScore;
	public static bool soundsEnabled=true;
	public  static bool isTouch;
	public static bool isTouchScreen;
	public static bool game_Pause;
	public static bool isHorseAnimatingJumporRearUp;
	public static bool isStandAnimRunning;
	public static bool isCameraShake;
	public static int ColliderCounter;
	public static int HorseId=1;
	public static bool isFreeMode;
	
	public static int CrossHurdle;
	public static int CarrotCount;
	public static int TreeCount;
	public static int MaxLevels = 10;
	
	/// <summary>
	/// Clears per-run state.
	/// </summary>
	public static void reset(){
			isHorseMoving=false;
			isHorseAnimatingJumporRearUp=false;
			isStandAnimRunning=false;	
			isCameraShake=false;
			CarrotCount=0;
		}
		
}
