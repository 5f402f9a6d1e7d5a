using UnityEngine;

/// <summary>
/// A close-up view of a hotspot, opened over the scene.
/// </summary>
public class MAUViewport3D : MonoBehaviour
{
	public GameObject UnityGameObject => gameObject;
}
