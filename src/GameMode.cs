using UnityEngine;

public enum GameMode{
	/// <summary>
	/// Classic is 0, so it is the default value. Code that checks for Classic treats any other
	/// value as Extreme.
	/// </summary>
	Classic, 
	Extreme
}
