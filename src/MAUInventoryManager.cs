using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The inventories' settings; it adds each player's items from the item list (Resources/Items)
/// and shows the bar on the ShowInventory event.
/// </summary>
public class MAUInventoryManager : MonoBehaviour
{
	public enum FadeEffect
	{
		Basic,
		Gradient,
	}

	public static MAUInventoryManager Instance { get; private set; }

	// There is one inventory per player.
	public MAUInventory[] inventories;
	public PlayerButtonsMode playerButtonsMode = PlayerButtonsMode.Single;
	public FadeEffect fadeEffect = FadeEffect.Basic;
	public float animationInventoryShowTime = 0.5f;
	public float animationInventoryHideTime = 0.5f;
	public MAUEasingType animationInventoryShowEase = MAUEasingType.EaseOut;
	public MAUEasingType animationInventoryHideEase = MAUEasingType.EaseIn;
	public MAUEasingType inventoryAnisEase = MAUEasingType.EaseInOut;
	// The inventories ignore the gamepad while it is true.
	public bool Lock;
	// It is true while an item is being taken, so that the bar shows even during a dialog.
	public bool TakingItem { get; set; }
	// It is how long the bar shows an item taken.
	public float takeItemShowTime = 2f;

	public MAUItemToUseWithWindowController UseWindowController { get; } = new MAUItemToUseWithWindowController();

	public MAUInventory CurrentInventory => GetInventory(MAUWorld.Instance.CurrentPlayerControl);

	// It holds the incident states in which each item shows.
	private Dictionary<string, string[]> shownStates = new Dictionary<string, string[]>();

	private void Awake()
	{
		Instance = this;
		MAUMessaging.AddListener(GameEvent.ShowInventory, OnShowInventory);
	}

	private void OnDestroy()
	{
		MAUMessaging.RemoveListener(GameEvent.ShowInventory, OnShowInventory);
	}

	// The list has one item per line: its key, its incident, whether it is an info item, its
	// player, then the incident states in which it shows.
	private void Start()
	{
		foreach (string line in Resources.Load<TextAsset>("Items").text.Split('\n'))
		{
			string[] parts = line.Trim().Split('\t');
			if (parts.Length > 4 && !parts[0].StartsWith("#"))
			{
				AddItem(parts[0], parts[1], bool.Parse(parts[2]), int.Parse(parts[3]), parts.Skip(4).ToArray());
			}
		}
	}

	public MAUInventoryItem AddItem(string key, string incidentKey, bool isInfoItem, int player, string[] states)
	{
		// The bar refuses an item that it holds already.
		MAUInventoryItem item = GetInventory(player).AddItem(key, incidentKey, isInfoItem, player);
		if (item != null)
		{
			shownStates[key] = states;
		}
		return item;
	}

	private MAUInventory GetInventory(int player)
	{
		return inventories.First(i => i.PlayerNumber == player);
	}

	public IEnumerable<string> ItemKeys => shownStates.Keys;

	// Its incident moves to the first state in which it shows, and the bar shows it for a time.
	public void TakeItem(string key)
	{
		MAUInventoryItem item = inventories.Select(i => i.GetItem(key)).First(i => i != null);
		MAUWorld.Instance.GetIncident(item.IncidentKey).State = shownStates[key][0];
		TakingItem = true;
		CurrentInventory.Show(true, takeItemShowTime);
		TakingItem = false;
	}

	public MAUInventoryItemStatus GetItemStatus(string key, string state)
	{
		return new MAUInventoryItemStatus { HideInInventory = !shownStates[key].Contains(state) };
	}

	private bool OnShowInventory(GameEvent gameEvent, object[] param)
	{
		CurrentInventory.Show((bool) param[0]);
		return false;
	}
}
