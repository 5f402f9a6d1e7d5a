using UnityEngine;

/// <summary>
/// The gradient of a UI graphic; colouring its mesh is the renderer's part.
/// </summary>
public class MAUUIGradient : MonoBehaviour
{
	public enum Type
	{
		Radial,
	}

	public Type GradientType;
	public bool m_keepAlpha;
	public float Offset;
	public Color StartColor = Color.white;
	public Color EndColor = Color.white;
}
