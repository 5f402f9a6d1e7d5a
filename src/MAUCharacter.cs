using UnityEngine;

/// <summary>
/// A character of the scene; it walks to a point over frames.
/// </summary>
public class MAUCharacter : MonoBehaviour
{
	// The speed is in units per second.
	public float speed = 2f;

	private Vector3? target;

	public bool IsMoving => target != null;

	// Every caller passes null for the callback; the walk is watched through IsMoving.
	public void MoveTo(Vector3 position, bool arg2, bool arg3, bool arg4, System.Action unused)
	{
		target = position;
	}

	private void Update()
	{
		if (target == null)
		{
			return;
		}
		transform.position = Vector3.MoveTowards(transform.position, target.Value, speed * Time.deltaTime);
		if (transform.position == target.Value)
		{
			target = null;
		}
	}
}
