using UnityEngine;

public enum GameMode{
	/// <summary>
	/// Classic is 0, so it is the default value. The shown code treats anything not Classic as
	/// Extreme.
	/// </summary>
	Classic, 
	Extreme
}
