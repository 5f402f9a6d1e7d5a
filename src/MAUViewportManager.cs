using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Keeps the viewports that are open, the last opened being the current one; a click that no
/// other listener takes closes it, unless a phrase is shown. Opening and closing one updates the
/// player buttons of the bar.
/// </summary>
public class MAUViewportManager : MonoBehaviour
{
	public static MAUViewportManager Instance { get; private set; }

	private List<MAUViewport3D> opened = new List<MAUViewport3D>();

	public MAUViewport3D CurrentViewport => opened.LastOrDefault();

	public bool HasViewportsOpened => opened.Count > 0;

	// While it is true, a click doesn't close the current viewport.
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
		if (!HasViewportsOpened || AvoidCloseViewportWithClick || MAUDialogManager.Instance.IsShowingDialog)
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
		MAUInventoryManager.Instance.CurrentInventory.UpdatePlayersButton();
	}

	public void Close(MAUViewport3D viewport)
	{
		opened.Remove(viewport);
		viewport.gameObject.SetActive(false);
		MAUInventoryManager.Instance.CurrentInventory.UpdatePlayersButton();
		MAUMessaging.Send(GameEvent.ViewportCloseAnimationEnds, viewport);
	}
}
