using UnityEngine;

public static class MAUUtils
{
	// Where the last click that opened a viewport was made, in reference pixels
	public static Vector2 LastClickPosition;
}
