/*
 * Shows one button per player next to the inventory. The focused button is scaled up, all buttons
 * fade when not interactable, and the mode shows either every button or only the current player's.
 * A click on the focused button, when it belongs to another player, starts a swap. The swap sets
 * the world's current player, sends ChangePlayer and blocks further swaps for swapTime.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The players' buttons beside the inventory bar, one per player; clicking the focused one hands
/// control to its player.
/// </summary>
public class MAUInventoryPlayers : MonoBehaviour, IPointerClickHandler
{
	public MAUInventory inventory;
	public Image[] buttons;
	public float swapTime = 0.3f;
	// It holds the index of the focused button, or -1 for none.
	public int focused = -1;

	public bool SwappingPlayer { get; private set; }
	public bool ButtonsAnimationRunning { get; private set; }

	private bool interactable = true;
	private PlayerButtonsMode? savedMode;
	private PlayerButtonsMode mode;

	private void Start()
	{
		SetButtonsMode(MAUInventoryManager.Instance.playerButtonsMode, MAUWorld.Instance.CurrentPlayerControl);
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		// Players are counted from 1 and buttons from 0. With button 0 focused while player 2 has
		// control, a click swaps to player 1.
		if (interactable && !SwappingPlayer && focused != -1 && focused + 1 != MAUWorld.Instance.CurrentPlayerControl)
		{
			StartCoroutine(SwapPlayer(focused + 1));
		}
	}

	private IEnumerator SwapPlayer(int player)
	{
		SwappingPlayer = ButtonsAnimationRunning = true;
		MAUWorld.Instance.CurrentPlayerControl = player;
		MAUMessaging.Send(GameEvent.ChangePlayer, player);
		yield return new WaitForSeconds(swapTime);
		SwappingPlayer = ButtonsAnimationRunning = false;
	}

	public void FocusPlayer(int index)
	{
		focused = index;
		for (int i = 0; i < buttons.Length; i++)
		{
			buttons[i].transform.localScale = i == index ? Vector3.one * 1.2f : Vector3.one;
		}
	}

	// Disabled buttons fade to the inventory's alpha and ignore clicks.
	public void SetInteractable(bool value)
	{
		interactable = value;
		foreach (Image button in buttons)
		{
			Color color = button.color;
			color.a = value ? 1f : inventory.disbledPlayersAlpha;
			button.color = color;
		}
	}

	public void SetTempButtonsMode(PlayerButtonsMode tempMode, int player)
	{
		// Only the first temporary mode is saved, so after several temporary modes
		// RestoreButtonsMode returns to the mode from before all of them.
		savedMode ??= mode;
		SetButtonsMode(tempMode, player);
	}

	public void RestoreButtonsMode()
	{
		if (savedMode != null)
		{
			SetButtonsMode(savedMode.Value, MAUWorld.Instance.CurrentPlayerControl);
			savedMode = null;
		}
	}

	private void SetButtonsMode(PlayerButtonsMode newMode, int player)
	{
		mode = newMode;
		for (int i = 0; i < buttons.Length; i++)
		{
			// Double mode shows every button. Otherwise only index player − 1 shows, so player 2
			// shows button 1.
			buttons[i].gameObject.SetActive(mode == PlayerButtonsMode.Double || i == player - 1);
		}
	}
}
