/// <summary>
/// Events sent through MAUMessaging.
/// </summary>
public enum GameEvent
{
	SuspendAmbienceMusicDuring,
	SuspendMusic,
	RestoreMusic,
	ViewportCloseAnimationEnds,
	Click,
	InventoryItemStatusChange,
	/// <summary>
	/// MAUInventoryPlayers sends it with the new player's number, counted from 1.
	/// </summary>
	ChangePlayer,
	/// <summary>
	/// Its first argument is the MAUGamePadButton pressed. The menu manager and the d-pad repeater
	/// cast param[0] to it.
	/// </summary>
	GamepadButtonPressed,
	GamepadButtonReleased,
	ScrollItemsVisibleStateChange,
	ItemsToUseWithWindowsClosed,
	DialogStarts,
	DialogEnds,
	InventoryItemsAnimationEnds,
	ShowInventory,
	ShowUIButtons,
	ClearInventory,
	InventoryAnimationBegin,
	InventoryAnimationEnd,
	InventoryOpened,
	InventoryClosed,
	InventoryStatusChange,
	UIFocusChange,
}
