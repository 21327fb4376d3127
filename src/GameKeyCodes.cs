/*
 * Maps game inputs to fixed keyboard keys through static getters: three left and right pairs plus
 * up and down. Changing a binding means changing a return value here.
 */
using UnityEngine;

public class GameKeyCodes
{
	#region Get Key Codes .
	public static KeyCode Left1()
	{
		return KeyCode.I; 
	}

	public static KeyCode Right1()
	{
		return KeyCode.E; 
	}

	public static KeyCode Left2()
	{
		return KeyCode.J; 
	}

	public static KeyCode Right2()
	{
		return KeyCode.K; 
	}

	public static KeyCode Left3()
	{
		return KeyCode.L; 
	}

	public static KeyCode Right3()
	{
		return KeyCode.D; 
	}

	public static KeyCode Up()
	{
		return KeyCode.U; 
	}

	public static KeyCode Down()
	{
		return KeyCode.O; 
	}
	#endregion
}
