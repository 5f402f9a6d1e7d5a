using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Keeps the viewports that are open, the last opened being the current one; a click that no
/// other listener takes closes it.
/// </summary>
public class MAUViewportManager : MonoBehaviour
{
	public static MAUViewportManager Instance { get; private set; }

	private List<MAUViewport3D> opened = new List<MAUViewport3D>();

	public MAUViewport3D CurrentViewport => opened.LastOrDefault();

	public bool HasViewportsOpened => opened.Count > 0;

	// While true, a click doesn't close the current viewport
	public bool AvoidCloseViewportWithClick { get; set; }

	private void Awake()
	{
		Instance = this;
		MAUMessaging.AddListener(GameEvent.Click, OnClick, MAUMessaging.Priority.Low, false);
	}

	private void OnDestroy()
	{
		MAUMessaging.RemoveListener(GameEvent.Click, OnClick);
	}

	private bool OnClick(GameEvent gameEvent, object[] param)
	{
		if (!HasViewportsOpened || AvoidCloseViewportWithClick)
		{
			return false;
		}
		Close(CurrentViewport);
		return true;
	}

	public void Open(MAUViewport3D viewport)
	{
		opened.Add(viewport);
		viewport.gameObject.SetActive(true);
	}

	public void Close(MAUViewport3D viewport)
	{
		opened.Remove(viewport);
		viewport.gameObject.SetActive(false);
		MAUMessaging.Send(GameEvent.ViewportCloseAnimationEnds, viewport);
	}
}
