using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Clase que controla el comportamiento del inventario.
/// </summary>
public class MAUInventory : MonoBehaviour
{
	public MAUInventoryPlayers Players;

	/// <summary>
	/// Rect que contiene por delante los botones de los jugadores.
	/// </summary>
	public RectTransform PlayersRect;

	/// <summary>
	/// Ancho y alto de cada objeto que entrará en el inventario.
	/// </summary>
	public float m_ItemWidth = 168f, m_ItemHeight = 168f;

	/// <summary>
	/// ScrollRect que contiene los items del inventario.
	/// </summary>
	public RectTransform m_ItemsScroll;

	/// <summary>
	/// GameObject contenedor de todos los ítems del inventario.
	/// </summary>
	public GameObject m_ItemsScrollContent;

	/// <summary>
	/// ScrollRect que contiene los ítems de info.
	/// </summary>
	public RectTransform m_InfoItemsScroll;

	/// <summary>
	/// GameObject contenedor de todos los ítems de info del inventario.
	/// </summary>
	public GameObject m_InfoItemsScrollContent;

	/// <summary>
	/// Número de huecos por defecto en los scroll views del inventario.
	/// </summary>
	public int defaultItemsCountInScroll = 5;

	/// <summary>
	/// Índice del jugador al que pertenece el inventario.
	/// </summary>
	public int PlayerNumber = 1;

	/// <summary>
	/// Diccionario de los ítems que contiene el inventario.
	/// </summary>
	private Dictionary<string, MAUInventoryItem> m_vItemsDictionary = new Dictionary<string, MAUInventoryItem>();

	/// <summary>
	/// Devuelve el diccionario de los ítems que contiene el inventario.
	/// </summary>
	public Dictionary<string, MAUInventoryItem> GetItems()
	{
		return m_vItemsDictionary;
	}

	/// <summary>
	/// Número de ítems en el inventario.
	/// </summary>
	private int m_iCurrentItems = 0;
	private int currentItems { get { return m_iCurrentItems; } set { m_iCurrentItems = value; } }

	/// <summary>
	/// Número de ítems de info en el inventario.
	/// </summary>
	private int m_iCurrentInfoItems = 0;
	private int currentInfoItems { get { return m_iCurrentInfoItems; } set { m_iCurrentInfoItems = value; } }

	// Alpha para los botones de los jugadores deshabilitados.
	public float disbledPlayersAlpha = 0.4f;
	// Offset vertical inicial del inventario.
	public float inventoryOffsetY = 220f;

	private UIElementState state = UIElementState.Hidden;
	public bool IsShowing { get { return state == UIElementState.Showing || state == UIElementState.Visible; } }
	public UIElementState State { get { return state; } }

	private RectTransform thisRect;
	private Vector2 m_DefaultPosition;
	private float m_fOffsetY;
	public bool IsInPosition { get { return m_fOffsetY <= 0.05f; } }
	private float m_fMinYToClose;

	private MAUAnimatedFloat animationInventory;
	private Dictionary<RectTransform, MAUAnimatedVector3> InventoryPositionAnis = new Dictionary<RectTransform, MAUAnimatedVector3>();
	private Dictionary<RectTransform, MAUAnimatedFloat> InventorySizeAnis = new Dictionary<RectTransform, MAUAnimatedFloat>();
	public int inventoryItemSlots = 5;
	public int infoItemSlots = 5;
	public bool takingItem;
	private float targetInventoryContentWidth;
	private float targetInfoItemsContentWidth;

	//Graphical glitch...
	public MAUScrollRect inventoryScrollRect;
	public MAUScrollRect infoItemsScrollRect;
	private Vector2 backupInventoryScrollPosition;
	private Vector2 backupInfoItemsScrollPosition;

	public GameObject eventsWall;

	public bool ShowInventoryOnDialogEnds = false;

	private MAUInventoryItem currentFocusedItem;
	private int lastInventoryIndex = 0, lastInfoItemIndex = 0;

	private List<bool> itemsVisibleInScroll, infoItemsVisibleInScroll;
	private bool closeInventoryPending = false;

	// ==================================================================
	// Initializations
	// ==================================================================
	private void Awake()
	{
	}

	// Use this for initialization
	/// <summary>
	/// Se realizan las inicializaciones necesarias.
	/// </summary>
	void Start()
	{
		thisRect = GetComponent<RectTransform>();

		// Posición inicial del inventario.
		m_DefaultPosition = thisRect.anchoredPosition;
		// Calcular el alto máximo para aceptar el evento del click del ratón y generar el evento Inventory.Close.close.
		m_fMinYToClose = PlayersRect.sizeDelta.y;

		// Listeners de eventos.
		MAUMessaging.AddListener(GameEvent.Click, OnClick, MAUMessaging.Priority.Medium, false);
		MAUMessaging.AddListener(GameEvent.InventoryItemStatusChange, OnInventoryItemStatusChange, false);
		MAUMessaging.AddListener(GameEvent.ChangePlayer, OnChangePlayer, false);
		MAUMessaging.AddListener(GameEvent.GamepadButtonPressed, OnGamepadButtonPressed, false);
		MAUMessaging.AddListener(GameEvent.GamepadButtonReleased, OnGamepadButtonReleased, false);
		MAUMessaging.AddListener(GameEvent.ScrollItemsVisibleStateChange, OnScrollItemsVisibleStateChange, false);
		MAUMessaging.AddListener(GameEvent.ViewportCloseAnimationEnds, OnViewportCloseAnimationEnds, false);
		MAUMessaging.AddListener(GameEvent.ItemsToUseWithWindowsClosed, OnItemsToUseWithWindowsClosed, false);
		MAUMessaging.AddListener(GameEvent.DialogStarts, OnDialogStarts, false);
		MAUMessaging.AddListener(GameEvent.DialogEnds, OnDialogEnds, false);

		// Generar el offset inicial del inventario.
		thisRect.anchoredPosition = m_DefaultPosition + new Vector2(0f, -inventoryOffsetY);
		// The bar starts fully lowered, which matches the Hidden state.
		m_fOffsetY = inventoryOffsetY;

		SubscribeContinuousDisplacement();

		ConfigureFadeEffect();

		// Extraer la configuración específica del proyecto.
		MAUProtection.OverrideSizeFloat(ref m_ItemWidth, ref m_ItemHeight);
	}

	/// <summary>
	/// Eliminar los listeners que aún quedan vivos.
	/// </summary>
	private void OnDestroy()
	{
		MAUMessaging.RemoveListener(GameEvent.Click, OnClick);
		MAUMessaging.RemoveListener(GameEvent.InventoryItemStatusChange, OnInventoryItemStatusChange);
		MAUMessaging.RemoveListener(GameEvent.ChangePlayer, OnChangePlayer);
		MAUMessaging.RemoveListener(GameEvent.GamepadButtonPressed, OnGamepadButtonPressed);
		MAUMessaging.RemoveListener(GameEvent.GamepadButtonReleased, OnGamepadButtonReleased);
		MAUMessaging.RemoveListener(GameEvent.ScrollItemsVisibleStateChange, OnScrollItemsVisibleStateChange);
		MAUMessaging.RemoveListener(GameEvent.ViewportCloseAnimationEnds, OnViewportCloseAnimationEnds);
		MAUMessaging.RemoveListener(GameEvent.ItemsToUseWithWindowsClosed, OnItemsToUseWithWindowsClosed);
		MAUMessaging.RemoveListener(GameEvent.DialogStarts, OnDialogStarts);
		MAUMessaging.RemoveListener(GameEvent.DialogEnds, OnDialogEnds);

		UnsubscribeContinuousDisplacement();
	}

	/// <summary>
	/// Listener para el evento del click del ratón.
	/// </summary>
	private bool OnClick(GameEvent gameEvent, params object[] param)
	{
		// Sólo si el inventario se está mostrando o ya está en la posición final aceptaremos el click para cerrarlo.

		if (IsShowing
			&& !MAUViewportManager.Instance.HasViewportsOpened)//si hya un viewport, significa que el click no sirve para cerrarlo
		{
			// Comprobar si el click se realiza dentro o fuera del inventario. Si se realiza un click fuera lo cerramos.
			if (MAUResolutionManager.GetMousePositionUsingReferenceResolution().y > m_fMinYToClose)
			{
				//no se cierra con el click si estamos es 4:3
				if (MAUResolutionManager.aspectRatio != AspectRatio._4_3)
				{
					AutoClose();
					// Returning true stops the click from reaching lower-priority listeners.
					return true; // Paramos el paso de evento a los demás listeners.
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Listener para el evento InventoryItemStatusChange
	/// </summary>
	private bool OnInventoryItemStatusChange(GameEvent gameEvent, params object[] param)
	{
		MAUInventoryItem pItem = (MAUInventoryItem)param[0];
		MAUInventoryItemStatus currentStatus = pItem.GetCurrentStatus();

		bool isUpdateRequired = false, isInventoryItem = false, isInfoItem = false;

		if (pItem.NumberOfPlayer == PlayerNumber) // Si el número de player del item recibido es el mismo que el del inventario...
		{
			// A Position of -1 means the item is not placed in a row. A new item takes the next
			// free index in its own row, and the counter tracks how many are placed.
			if (!currentStatus.HideInInventory && pItem.Position == -1) // Si no está en el inventario y tiene que ponerse visible.
			{
				// Asignarle una posición dentro del array de ítems, en función de si es info item o no.
				if (pItem.IsInfoItem)
				{
					pItem.Position = m_iCurrentInfoItems;
					m_iCurrentInfoItems++; // Sumar uno al contador de ítems en el inventario.
					isInfoItem = true;
				}
				else
				{
					pItem.Position = m_iCurrentItems;
					m_iCurrentItems++; // Sumar uno al contador de ítems en el inventario.
					isInventoryItem = true;
					// Only regular items are recorded as collected in the save slot; info items
					// are not.
					MAUSavedGamesManager.Instance.currentSlot.CollectItem(pItem.gameObject.name);
				}
			}
			else if (currentStatus.HideInInventory && pItem.Position != -1) // Si está en el inventario y tiene que ocultarse.
			{
				// Mover a la izquierda el resto de ítems que tengan una posición superior.
				MAUInventoryItem inventoryItem;
				// When an item is removed, every later visible item of the same kind shifts one
				// slot left, so positions stay contiguous from 0.
				for (Dictionary<string, MAUInventoryItem>.ValueCollection.Enumerator it = m_vItemsDictionary.Values.GetEnumerator(); it.MoveNext();)
				{
					inventoryItem = it.Current;
					MAUInventoryItemStatus itemStatus = inventoryItem.GetCurrentStatus();
					// GetCurrentStatus can return null, for example on the ending screen, so those
					// items are skipped.
					if (itemStatus != null) // Falla en la pantalla de finalización
					{
						if (!itemStatus.HideInInventory && inventoryItem.Position > pItem.Position && pItem.IsInfoItem == inventoryItem.IsInfoItem)
						{
							inventoryItem.Position--;
						}
					}
				}

				// Asignarle el valor -1 a su posición para indicar que ya no está en el inventario.
				pItem.Position = -1;

				// Quitar uno al contador de ítems en el inventario.
				if (pItem.IsInfoItem)
				{
					m_iCurrentInfoItems--;
				}
				else
				{
					m_iCurrentItems--;
				}

				isUpdateRequired = true;
			}

			// This runs for every status change of this player's items. Adding an item passes
			// false, so items jump into place, while removing one animates the shift.
			UpdateInventoryVisual(isUpdateRequired);

			if (isInventoryItem)
			{
				// This snaps the row with an animation width as soon as an item is added. The
				// final snap, with a width of 0, is set in UpdateAnimations.
				inventoryScrollRect.SetSnap((inventoryItemSlots - currentItems) * m_ItemWidth, m_ItemWidth);
			}
			else if(isInfoItem)
			{
				infoItemsScrollRect.SetSnap((infoItemSlots - currentInfoItems) * m_ItemWidth, m_ItemWidth);
			}
		}
		return false;
	}

	/// <summary>
	/// Listener para el evento del cambio de player
	/// </summary>
	private bool OnChangePlayer(GameEvent gameEvent, object[] param)
	{
		return false;
	}

	void Update()
	{
		ControlState();
		UpdateAnimations();
	}

	/// <summary>
	/// Updates the animations used to reposition inventory items.
	/// </summary>
	private void UpdateAnimations()
	{
		if (InventoryPositionAnis.Count == 0 && InventorySizeAnis.Count == 0)
		{
			return;
		}
		
		bool isDone = true;
		foreach (KeyValuePair<RectTransform, MAUAnimatedVector3> keyValuePair in InventoryPositionAnis)
		{
			if (!keyValuePair.Value.IsDone)
			{
				isDone = false;
				keyValuePair.Key.localPosition = keyValuePair.Value.Value;
			}
		}

		foreach (KeyValuePair<RectTransform, MAUAnimatedFloat> keyValuePair in InventorySizeAnis)
		{
			if (!keyValuePair.Value.IsDone)
			{
				isDone = false;
				keyValuePair.Key.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, keyValuePair.Value.Value);
			}
		}

		// Only once every tracked animation is done are the dictionaries cleared and the final
		// content widths and snaps applied. ShowMiniAOnAnimationFinished waits for these
		// dictionaries to be empty.
		if (isDone)
		{
			InventoryPositionAnis.Clear();
			InventorySizeAnis.Clear();

			RectTransform rtScrollContent = m_ItemsScrollContent.GetComponent<RectTransform>();
			rtScrollContent.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, targetInventoryContentWidth);

			RectTransform rtInfoScrollContent = m_InfoItemsScrollContent.GetComponent<RectTransform>();
			rtInfoScrollContent.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, targetInfoItemsContentWidth);

			// The snap offset of (slots - count) * width right-aligns the row when it has fewer
			// items than slots. The value is negative when items overflow the slots.
			inventoryScrollRect.SetSnap((inventoryItemSlots - currentItems) * m_ItemWidth, 0f);
			infoItemsScrollRect.SetSnap((infoItemSlots - currentInfoItems) * m_ItemWidth, 0f);

			MAUMessaging.Send(GameEvent.InventoryItemsAnimationEnds);
		}
	}

	/// <summary>
	/// Función interna para actualizar la posición de los ítems.
	/// </summary>
	private void UpdateInventoryVisual(bool animate)
	{
		Vector2 bottomPlayersRectPosition = PlayersRect.anchoredPosition; // La posición final del Rect de los players.

		InventoryPositionAnis.Clear();
		InventorySizeAnis.Clear();

		// Reseteo del número de huecos que hay en los scroll views del inventario.
		inventoryItemSlots = defaultItemsCountInScroll;
		infoItemSlots = defaultItemsCountInScroll;

		if (currentItems > defaultItemsCountInScroll && currentInfoItems < defaultItemsCountInScroll)
		{
			int extraItemsToAdd = currentItems - defaultItemsCountInScroll;
			int extraSlotsToFill = defaultItemsCountInScroll - currentInfoItems;
			// Rebalances the slot counts when one row overflows the default count and the other
			// has free slots. The items row gains min(free info slots, overflow), and the info row
			// loses the same amount. Example with 5 default slots, 7 items and 2 info items:
			// overflow 2, free 3, so the items row gets 7 slots and the info row 3.
			inventoryItemSlots += extraSlotsToFill - extraItemsToAdd <= 0 ? extraSlotsToFill : extraItemsToAdd;
			infoItemSlots -= extraSlotsToFill - extraItemsToAdd <= 0 ? extraSlotsToFill : extraItemsToAdd;
			// The players rect sits right after the widened items row. Example: with 168 px items
			// and 7 slots it lands at x = 168*7 + 24 = 1200.
			bottomPlayersRectPosition.x = m_ItemWidth * inventoryItemSlots + 24f;
		}
		else if(currentItems < defaultItemsCountInScroll && currentInfoItems > defaultItemsCountInScroll)
		{
			// This mirrors the branch above with the two rows swapped, so the info row grows into
			// the item row's unused slots.
			int extraItemsToAdd = currentInfoItems - defaultItemsCountInScroll;
			int extraSlotsToFill = defaultItemsCountInScroll - currentItems;
			inventoryItemSlots -= extraSlotsToFill - extraItemsToAdd <= 0 ? extraSlotsToFill : extraItemsToAdd;
			infoItemSlots += extraSlotsToFill - extraItemsToAdd <= 0 ? extraSlotsToFill : extraItemsToAdd;
			bottomPlayersRectPosition.x = m_ItemWidth * inventoryItemSlots + 24f;
		}
		else
		{
			// When no rebalancing applies, the players rect is centred on the reference resolution
			// width. This includes the case where both rows overflow.
			float x = MAUConstants.REFERENCE_RESOLUTION_WIDTH * 0.5f;
			Vector2 positionOffset = PlayersRect.sizeDelta;
			bottomPlayersRectPosition.x = x - positionOffset.x * 0.5f;
		}

		// Inventory items scroll

		InventorySizeAnis[m_ItemsScroll] = new MAUAnimatedFloat(m_ItemsScroll.GetWidth(),
			bottomPlayersRectPosition.x, 0.3f, MAUEasingType.Linear)
		{
			EasingType = MAUInventoryManager.Instance.inventoryAnisEase
		};
		// The content width is applied only when every animation finishes, in UpdateAnimations, so
		// the content does not jump while items are still moving. The extra 24 px equals the two
		// 12 px margins.
		targetInventoryContentWidth = m_ItemWidth * currentItems + 24f;

		// Ordenar la lista de ítems en función de su posición para realizar bien el cálculo de los new positions.
		List<MAUInventoryItem> spriteList = new List<MAUInventoryItem>();
		for (Dictionary<string, MAUInventoryItem>.ValueCollection.Enumerator it2 = m_vItemsDictionary.Values.GetEnumerator(); it2.MoveNext();)
		{
			MAUInventoryItem nextItem = it2.Current;
			if (!nextItem.IsInfoItem && nextItem.GetCurrentStatus() != null && !nextItem.GetCurrentStatus().HideInInventory)
			{
				spriteList.Add(nextItem);
			}
		}
		// The sort relies on MAUInventoryItem's comparison, which is assumed to order by Position.
		// Both the stagger order and the later positions depend on it.
		spriteList.Sort();

		// Recorrer todos los ítems y modificarles la posición.
		int currentAnimationOrder = 0;
		foreach (MAUInventoryItem item in spriteList)
		{
			RectTransform itemRect = item.GetComponent<RectTransform>();
			// Item centres start at a half item plus a 12 px margin. Example with 168 px items:
			// position 0 sits at x = 96, position 1 at x = 264.
			Vector3 newPosition = new Vector3(m_ItemWidth * item.Position + m_ItemWidth * 0.5f + 12, 0f, 0f);
			if (!animate
				|| newPosition == itemRect.localPosition)
			{
				itemRect.localPosition = newPosition;
			}
			else
			{
				InventoryPositionAnis[itemRect] = new MAUAnimatedVector3(
					itemRect.localPosition,
					newPosition,
					0.25f + (0.1f * currentAnimationOrder++))
				{
					EasingType = MAUInventoryManager.Instance.inventoryAnisEase
				};
			}
		}

		const float animationTime = 0.25f;

		// Players buttons rect transform

		InventoryPositionAnis[PlayersRect] = new MAUAnimatedVector3(
			PlayersRect.localPosition,
			bottomPlayersRectPosition,
			animationTime + (0.1f * currentAnimationOrder++))
		{
			EasingType = MAUInventoryManager.Instance.inventoryAnisEase
		};

		// Inventory info items rect transform

		InventoryPositionAnis[m_InfoItemsScroll] = new MAUAnimatedVector3(
			m_InfoItemsScroll.anchoredPosition,
			new Vector3(bottomPlayersRectPosition.x + PlayersRect.sizeDelta.x, 0f),
			animationTime + (0.1f * currentAnimationOrder))
		{
			EasingType = MAUInventoryManager.Instance.inventoryAnisEase
		};

		// Inventory info items scroll animations

		InventorySizeAnis[m_InfoItemsScroll] = new MAUAnimatedFloat(m_InfoItemsScroll.GetWidth(),
			m_ItemWidth * infoItemSlots + 24f,
			animationTime + (0.1f * currentAnimationOrder++), MAUEasingType.Linear)
		{
			EasingType = MAUInventoryManager.Instance.inventoryAnisEase
		};

		targetInfoItemsContentWidth = m_ItemWidth * currentInfoItems + 24f;

		spriteList.Clear();
		for (Dictionary<string, MAUInventoryItem>.ValueCollection.Enumerator it2 = m_vItemsDictionary.Values.GetEnumerator(); it2.MoveNext();)
		{
			MAUInventoryItem nextItem = it2.Current;
			if (nextItem.IsInfoItem && nextItem.GetCurrentStatus() != null && !nextItem.GetCurrentStatus().HideInInventory)
			{
				spriteList.Add(nextItem);
			}
		}
		spriteList.Sort();

		foreach (MAUInventoryItem item in spriteList)
		{
			RectTransform itemRect = item.GetComponent<RectTransform>();
			Vector3 newPosition = new Vector3(m_ItemWidth * item.Position + m_ItemWidth * 0.5f + 12, 0f, 0f);
			if (!animate
				|| newPosition == itemRect.localPosition)
			{
				itemRect.localPosition = newPosition;
			}
			else
			{
				InventoryPositionAnis[itemRect] = new MAUAnimatedVector3(
					itemRect.localPosition,
					newPosition,
					animationTime + (0.1f * currentAnimationOrder++))
				{
					EasingType = MAUInventoryManager.Instance.inventoryAnisEase
				};
			}
		}
	}

	/// <summary>
	/// Cambia los botones de los jugadores al cambiar de viewport.
	/// </summary>
	public void UpdatePlayersButton()
	{
		// Deshabilitar los botones si hay viewport abierto; en otro caso, activar.
		if (MAUViewportManager.Instance.HasViewportsOpened)
		{
			Players.SetInteractable(false);
		}
		else
		{
			Players.SetInteractable(true);
		}
	}

	public void Show(bool _bShow, float _fTimeBeforceClose = 0)
	{
		ShowInventoryOnDialogEnds = false;
		if (_bShow)
		{
			// If a dialog is running and no item is being taken, showing is deferred until
			// DialogEnds.
			if (MAUDialogManager.Instance.IsWorking && !MAUInventoryManager.Instance.TakingItem)
			{
				ShowInventoryOnDialogEnds = true;

				if (MAUViewportManager.Instance.CurrentViewport == null && !MAUInventoryManager.Instance.CurrentInventory.Players.SwappingPlayer)
				{
					MAUWorld.Instance.HideVeil(0.1f, false);
				}
			}
			else
			{
				// Cancelar el invoke de cierre por si acaso.
				if (IsInvoking("AutoClose"))
				{
					CancelInvoke("AutoClose");
					// La primera vez no restauramos los botones, ya que el sistema no los ha bloqueado.
					Players.RestoreButtonsMode();
					eventsWall.SetActive(false);
				}
				// A timed show only arms when the bar was hidden. It limits the player buttons to
				// this player and raises the events wall until AutoClose runs.
				if (!IsShowing && _fTimeBeforceClose > 0)
					{
					Players.SetTempButtonsMode(PlayerButtonsMode.Single, PlayerNumber);
					Invoke("AutoClose", _fTimeBeforceClose);
					eventsWall.SetActive(true);
				}

				if (!IsShowing)
				{
					SetState(UIElementState.Showing);
				}
			}
		}
		else if (IsShowing)
		{
			CancelInvoke("AutoClose");
			if (!MAUViewportManager.Instance.HasViewportsOpened && !MAUInventoryManager.Instance.CurrentInventory.Players.SwappingPlayer)
			{
				MAUWorld.Instance.HideVeil(MAUInventoryManager.Instance.animationInventoryHideTime, false);
			}
			SetState(UIElementState.Hidding);
		}
	}

	public void AutoClose()
	{
		if (!MAUViewportManager.Instance.HasViewportsOpened)
		{
			// Ocultar iconos de los botones del GamePad.
			MAUWorld.Instance.UIController.GamePadUI.MiniA.Show(false);
			MAUWorld.Instance.HideVeil(MAUInventoryManager.Instance.animationInventoryHideTime, false);
			MAUMessaging.Send(GameEvent.ShowUIButtons, true);
		}

		Show(false);
	}

	///
	/// Clears the inventory.
	/// 
	public void Clear()
    {
		// Listeners are notified before any item is destroyed.
		MAUMessaging.Send(GameEvent.ClearInventory, null);

		// Se hace 2 veces la operación para que los cálculos internos se hagan correctamente.
		for (int i = 0; i < 2; ++i)
		{
			// Destruir todos los objetos.
			foreach (MAUInventoryItem sprite in m_vItemsDictionary.Values)
			{
				Destroy(sprite.gameObject);
			}
			m_vItemsDictionary.Clear();
			m_iCurrentItems = 0; // El número de ítems en el inventario son 0.
			m_iCurrentInfoItems = 0;
		}
	}

	/// <summary>
	/// Agrega un elemento al inventario.
	/// </summary>
	/// <param name="_strKey">Identificador del elemento a añadir.</param>
	/// <param name="_strIncidentKey"></param>
	/// <param name="_bIsInfoItem">True si es un info item; false si no lo es.</param>
	/// <param name="_iNumberOfPlayer">Jugador al que pertenece el ítem.</param>
	/// <returns>El objeto añadido (su nombre es InventoryItem) o null si hubo un problema.</returns>
	public MAUInventoryItem AddItem(string _strKey, string _strIncidentKey, bool _bIsInfoItem, int _iNumberOfPlayer)
	{
		// Comprobar si está ya el objeto añadido al inventario.
		if (!m_vItemsDictionary.ContainsKey(_strKey))
		{
			// Cargar el prefab del objeto.
			GameObject objInventoryItem = (GameObject)Instantiate(Resources.Load("UI/InventoryItem"), Vector3.zero, Quaternion.identity);
			if (objInventoryItem != null)
			{
				objInventoryItem.transform.SetParent(transform);

				// Asignarle los valores iniciales al objeto.
				objInventoryItem.name = "InventoryItem - " + _strKey;
				RectTransform rtInventoryItem = objInventoryItem.GetComponent<RectTransform>();
				rtInventoryItem.localScale = Vector3.one;
				rtInventoryItem.localPosition = new Vector3(0f, -300f, 1f);

				// Reasignar parent al item.
				if (_bIsInfoItem)
				{
					rtInventoryItem.SetParent(m_InfoItemsScrollContent.transform);
				}
				else
				{
					rtInventoryItem.SetParent(m_ItemsScrollContent.transform);
				}

				// Añadirlo a la colección.
				MAUInventoryItem inventoryItem = objInventoryItem.GetComponent<MAUInventoryItem>();
				inventoryItem.Configure(_strKey, _strIncidentKey, _bIsInfoItem, _iNumberOfPlayer, !_bIsInfoItem ? m_ItemsScrollContent.transform.parent : m_InfoItemsScrollContent.transform.parent, this);
				m_vItemsDictionary.Add(_strKey, inventoryItem);

				Debug.Log("[MAUInventory][AddItem] AddItem " + inventoryItem.Key);

				return inventoryItem;
			}
		}
		else
		{
			Debug.LogError("ERROR - Item actualmente en el inventario! Key=" + _strKey);
		}

		return null;
	}

	/// <summary>
	/// Devuelve el objeto de la colección de ítems con el nombre indicado.
	/// </summary>
	public MAUInventoryItem GetItem(string _strName)
	{
		if (m_vItemsDictionary.ContainsKey(_strName))
		{
			return m_vItemsDictionary[_strName];
		}
		else
		{
			return null;
		}
	}

	private void ControlState()
	{
		if (state == UIElementState.Showing || state == UIElementState.Hidding)
		{
			// Comprobar si ha terminado la animación.
			if (animationInventory.IsDone)
			{
				MAUMessaging.Send(GameEvent.InventoryAnimationEnd);
				SetState(state == UIElementState.Showing ? UIElementState.Visible : UIElementState.Hidden);
				if (state == UIElementState.Hidden)
				{
					MAUMessaging.Send(GameEvent.InventoryClosed);
				}
				else
				{
					MAUMessaging.Send(GameEvent.InventoryOpened);
				}
			}
			else
			{
				// The offset is clamped to the hidden range, so an easing overshoot cannot move
				// the bar past its open or closed positions.
				m_fOffsetY = Mathf.Clamp(animationInventory.Value, 0f, inventoryOffsetY);
				thisRect.anchoredPosition = m_DefaultPosition + new Vector2(0f, -m_fOffsetY);
			}
		}
	}

	public void SetState(UIElementState newState)
	{
		if (newState == UIElementState.Hidding || newState == UIElementState.Showing)
		{
			// The begin event is sent only when leaving a resting state, not when one slide
			// reverses into the other.
			if (state == UIElementState.Hidden || state == UIElementState.Visible)
			{
				MAUMessaging.Send(GameEvent.InventoryAnimationBegin);
			}
		}
		state = newState;
		MAUMessaging.Send(GameEvent.InventoryStatusChange, state);

		if (state == UIElementState.Visible)
		{
			m_fOffsetY = 0f;
			thisRect.anchoredPosition = m_DefaultPosition + new Vector2(0f, -m_fOffsetY);
		}
		else if (state == UIElementState.Hidden)
		{
			m_fOffsetY = inventoryOffsetY;
			thisRect.anchoredPosition = m_DefaultPosition + new Vector2(0f, -m_fOffsetY);
			// Hiding clears the wall and the temporary button mode left by a timed show.
			if (eventsWall.activeInHierarchy)
			{
				eventsWall.SetActive(false);
				Players.RestoreButtonsMode();
			}
		}
		else if (state == UIElementState.Hidding)
		{
			// Both slide animations start from the current offset, so reversing mid-slide
			// continues smoothly.
			animationInventory = new MAUAnimatedFloat(m_fOffsetY, inventoryOffsetY, MAUInventoryManager.Instance.animationInventoryHideTime, MAUInventoryManager.Instance.animationInventoryHideEase);
		}
		else if (state == UIElementState.Showing)
		{
			animationInventory = new MAUAnimatedFloat(m_fOffsetY, 0, MAUInventoryManager.Instance.animationInventoryShowTime, MAUInventoryManager.Instance.animationInventoryShowEase);
		}
	}

	/// <summary>
	/// Listener para el evento DialogStarts.
	/// </summary>
	private bool OnDialogStarts(GameEvent gameEvent, params object[] param)
	{
		if (IsShowing)
		{
			SetState(UIElementState.Hidding);
			ShowInventoryOnDialogEnds = true;
		}

		return false;
	}

	/// <summary>
	/// Listener para el evento DialogEnds.
	/// </summary>
	private bool OnDialogEnds(GameEvent gameEvent, params object[] param)
	{
		if (ShowInventoryOnDialogEnds)
		{
			SetState(UIElementState.Showing);
			ShowInventoryOnDialogEnds = false;

			MAUHotspot currentHotspot = MAUHotspotManager.Instance.currentSubHotspot;
			if (PlayerNumber == MAUWorld.Instance.CurrentPlayerControl && currentHotspot != null
				&& !currentHotspot.gameObject.name.ToLower().Contains("onopen")
				&& currentHotspot.ShowInventory)
			{
				Show(true);
			}
		}

		return false;
	}

	/// <summary>
	/// Devuelve si el punto indicado se encuentra dentro del rect del inventario.
	/// </summary>
	public bool IsPointInside(Vector2 point)
	{
		return point.x > thisRect.rect.xMin && point.x < thisRect.rect.xMax && point.y > thisRect.rect.yMin && point.y < thisRect.rect.yMax;
	}

	/// <summary>
	/// Configure the scroll rects to use the desired fade effects.
	/// </summary>
	public void ConfigureFadeEffect()
	{
		Mask iMask = null;
		Image iImage = null;
		switch (MAUInventoryManager.Instance.fadeEffect)
		{
			case MAUInventoryManager.FadeEffect.Basic:
				// By default, the mask component and the background image are enabled, so this is the case
				// where we leave them in this configuration state.
				break;
			case MAUInventoryManager.FadeEffect.Gradient:
				// In the gradient case, we disable the mask component and the background image to apply the
				// mask shader.
				iMask = m_ItemsScroll.GetComponent<Mask>();
				if (iMask != null) { iMask.enabled = false; }
				iImage = m_ItemsScroll.GetComponent<Image>();
				if (iImage != null) { iImage.enabled = false; }

				iMask = m_InfoItemsScroll.GetComponent<Mask>();
				if (iMask != null) { iMask.enabled = false; }
				iImage = m_InfoItemsScroll.GetComponent<Image>();
				if (iImage != null) { iImage.enabled = false; }
				break;
		}
	}

	// ====================================================================================
	// Gamepad events
	// ====================================================================================

	/// <summary>
	/// ¿Hay algún objeto focuseado?
	/// </summary>
	public bool IsItemFocused { get { return (currentFocusedItem != null); } }

	/// <summary>
	/// Listener para los eventos GamepadButtonPressed.
	/// </summary>
	/// <param name="gameEvent">El enumerado correspondiente al tipo de evento.</param>
	/// <param name="param">Botón que ha emitido el evento.</param>
	private bool OnGamepadButtonPressed(GameEvent gameEvent, params object[] param)
	{
		if (param.Length != 1
			|| PlayerNumber != MAUWorld.Instance.CurrentPlayerControl
			|| MAUInventoryManager.Instance.Lock)
		{
			return false;
		}

		MAUGamePadButton dir = (MAUGamePadButton)param[0];

		if (!IsShowing)
		{
			if (MAUViewportManager.Instance.CurrentViewport == null)
			{
				if (dir == MAUGamePadButton.LT)
				{
					// Show and focus inventory
					if (!Players.SwappingPlayer)
					{
						MAUMessaging.Send(GameEvent.ShowInventory, true);
						// Focus is delayed 0.1 s after requesting the show. The release handler
						// cancels it if the trigger is let go first.
						Invoke("FocusInventoryItem", 0.1f);
					}
				}
				else if (dir == MAUGamePadButton.RT)
				{
					// Show and focus info items
					if (!Players.SwappingPlayer)
					{
						MAUMessaging.Send(GameEvent.ShowInventory, true);
						Invoke("FocusInfoItem", 0.1f);
					}
				}
				else if (dir == MAUGamePadButton.ViewCharacter)
				{
					if (MAUViewportManager.Instance.CurrentViewport == null
						&& !MAUDialogManager.Instance.IsShowingDialog
						&& !MAUWorld.Instance.UIController.IsStoryBoardOpened
						&& !MAUWorld.Instance.UIController.MenuWindowManager.IsShowing)
					{
						// The last click position is set to the centre of a 1920x1080 frame before
						// opening the player viewport.
						MAUUtils.LastClickPosition = new Vector2(960f, 540f);
						MAUWorld.Instance.OpenPlayerViewport(MAUWorld.Instance.CurrentPlayerControl);
					}
				}
				else if (MAUInventoryManager.Instance.playerButtonsMode == PlayerButtonsMode.Double
						&& MAUSceneSettings.Instance.HasTwoPlayers
						&& dir == MAUGamePadButton.ChangeCharacter
						&& !Players.SwappingPlayer)
				{
					MAUMessaging.Send(GameEvent.ShowInventory, true);
					// With two players, % 2 selects the button of the other player. This assumes
					// players are numbered 1 and 2.
					Players.FocusPlayer(MAUWorld.Instance.CurrentPlayerControl % 2);
				}
			}
		}
		else
		{
			if (dir == MAUGamePadButton.Accept)
			{
				// Use or show the item that is focused.
				if (currentFocusedItem != null)
				{
					currentFocusedItem.DoClick();
				}
				else if (Players.focused != -1 && !Players.ButtonsAnimationRunning)
				{
					Players.OnPointerClick(null);
					Players.FocusPlayer(-1);
				}
			}

			if (dir == MAUGamePadButton.Cancel)
			{
				if (currentFocusedItem == null)
				{
					if (MAUViewportManager.Instance.CurrentViewport != null)
					{
						MAUWorld.Instance.UIController.ViewportUI.HotspotsController.Show(MAUViewportManager.Instance.CurrentViewport as MAUViewport3D, null);
					}
					else if (Players.focused != -1)
					{
						Players.FocusPlayer(-1);
						Show(false);
					}
				}
			}
			else if (dir == MAUGamePadButton.LT)
			{
				if (!Players.SwappingPlayer)
				{
					closeInventoryPending = false;
					Players.FocusPlayer(-1);
					FocusInventoryItem();
				}
			}
			else if (dir == MAUGamePadButton.RT)
			{
				if (!Players.SwappingPlayer)
				{
					closeInventoryPending = false;
					Players.FocusPlayer(-1);
					FocusInfoItem();
				}
			}
			else if (dir == MAUGamePadButton.DPadRight)
			{
				// Focus inventory item to the right.
				if (currentFocusedItem != null)
				{
					int itemsCount = MAUButtonsMapping.triggerButtonPressed == MAUGamePadButton.LT ? m_iCurrentItems : m_iCurrentInfoItems;
					// D-pad navigation wraps around the row of the trigger currently held. An
					// index whose FocusItem fails, because the item is open or currently selected,
					// is skipped, with at most itemsCount tries. With itemsCount 0 the modulo
					// would divide by zero, but a focused item implies at least one.
					int index = (currentFocusedItem.Position + 1) % itemsCount;

					for (int i = 0; i < itemsCount; ++i)
					{
						if (!FocusItem(index, MAUButtonsMapping.triggerButtonPressed == MAUGamePadButton.RT))
						{
							index++;
							index %= itemsCount;
						}
						else
						{
							break;
						}
					}
				}
			}
			else if (dir == MAUGamePadButton.DPadLeft)
			{
				// Focus inventory item to the left
				if (currentFocusedItem != null)
				{
					int itemsCount = MAUButtonsMapping.triggerButtonPressed == MAUGamePadButton.LT ? m_iCurrentItems : m_iCurrentInfoItems;
					// In C# the % of a negative number stays negative, so position 0 minus 1 gives
					// -1. The check below wraps it to the last index.
					int index = (currentFocusedItem.Position - 1) % itemsCount;

					for (int i = 0; i < itemsCount; ++i)
					{
						if (index < 0)
						{
							index = itemsCount - 1;
						}

						if (!FocusItem(index, MAUButtonsMapping.triggerButtonPressed == MAUGamePadButton.RT))
						{
							index--;
							index %= itemsCount;
						}
						else
						{
							break;
						}
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Listener para los eventos GamepadButtonRealeased.
	/// </summary>
	/// <param name="gameEvent">El enumerado correspondiente al tipo de evento.</param>
	/// <param name="param">Botón que ha emitido el evento.</param>
	private bool OnGamepadButtonReleased(GameEvent gameEvent, params object[] param)
	{
		if (param.Length != 1
			|| PlayerNumber != MAUWorld.Instance.CurrentPlayerControl
			|| MAUInventoryManager.Instance.Lock)
		{
			return false;
		}

		MAUGamePadButton dir = (MAUGamePadButton)param[0];

		if (dir == MAUGamePadButton.LT || dir == MAUGamePadButton.RT)
		{
			if (!Players.SwappingPlayer)
			{
				// Ocultar iconos de los botones del GamePad.
				if (MAUWorld.Instance.UIController.GamePadUI.MiniA.transform.parent != MAUWorld.Instance.UIController.godDialogCanvas.imageBalloon.transform
					&& !MAUDialogManager.Instance.IsShowingConversation)
				{
					MAUWorld.Instance.UIController.GamePadUI.MiniA.Show(false);
				}

				CancelInvoke("FocusInventoryItem");
				CancelInvoke("FocusInfoItem");

				if (currentFocusedItem != null)
				{
					currentFocusedItem.OnPointerExit(null);
					currentFocusedItem = null;
				}

				if (MAUViewportManager.Instance.CurrentViewport == null)
				{
					AutoClose();
				}
				else
				{
					// While a viewport is open, the close waits for OnViewportCloseAnimationEnds.
					closeInventoryPending = true;
				}
			}
		}

		return false;
	}

	private void FocusInventoryItem()
	{
		FocusItem(lastInventoryIndex, false);

		//If the last index is empty, try to focus any otern item.
		if (currentFocusedItem == null)
		{
			FocusItem(FindNearItemAvailable(lastInventoryIndex, false), false);
		}
	}

	private void FocusInfoItem()
	{
		FocusItem(lastInfoItemIndex, true);

		//If the last index is empty, try to focus any otern item.
		if (currentFocusedItem == null)
		{
			FocusItem(FindNearItemAvailable(lastInfoItemIndex, true), true);
		}
	}

	/// <summary>
	/// Find the nearest index tath hold an item which is not focused right now.
	/// </summary>
	private int FindNearItemAvailable(int currentIndex, bool isInfoItem)
	{
		int previousIndex = -1;
		int nextIndex = int.MaxValue;

		foreach(MAUInventoryItem item in m_vItemsDictionary.Values)
		{
			if(item.IsInfoItem == isInfoItem)
			{
				if (!MAUInventoryManager.Instance.UseWindowController.IsItemOpened(item)
					&& (MAUWorld.Instance.InventoryViewer.CurrentItem == null || "InventoryItem - " + MAUWorld.Instance.InventoryViewer.CurrentItem.name != item.name))
				{
					if (item.Position > previousIndex && item.Position < currentIndex)
					{
						previousIndex = item.Position;
					}

					if (item.Position < nextIndex && item.Position > currentIndex)
					{
						nextIndex = item.Position;
					}
				}
			}
		}

		// The nearest lower index is preferred, then the nearest higher one. The result is -1 when
		// no other item qualifies, which makes FocusItem pick the lowest available.
		return (previousIndex == -1 ? (nextIndex == int.MaxValue ? -1 : nextIndex) : previousIndex);
	}

	private bool FocusItem(int position, bool isInfoItem)
	{
		int bestPosition = int.MaxValue;
		MAUInventoryItem item;
		for (Dictionary<string, MAUInventoryItem>.ValueCollection.Enumerator it = m_vItemsDictionary.Values.GetEnumerator(); it.MoveNext();)
		{
			item = it.Current; 

			if (item.IsInfoItem == isInfoItem)
			{
				// When position is -1, the lowest placed position that is allowed wins. Otherwise
				// only an exact match counts. The item currently in use, items with an open use
				// window, and unplaced items are never focused.
				if ((position > -1 && item.Position != position)
					|| item == MAUWorld.Instance.CurrentInventoryItem
					|| MAUInventoryManager.Instance.UseWindowController.IsItemOpened(item)
					|| item.Position == -1
					|| (position == -1 && item.Position > bestPosition))
				{
					continue;
				}
				else
				{
					bestPosition = item.Position;
					currentFocusedItem = item;
					currentFocusedItem.OnPointerEnter(null);

					// Move to item
					if (!isInfoItem)
					{
						// The row scrolls only when the target slot is reported as not visible. It
						// snaps to the start for the first slot, right-aligns for the last, and
						// otherwise aligns the target to the edge it is being approached from.
						if (itemsVisibleInScroll != null && position >= 0 && position < itemsVisibleInScroll.Count && !itemsVisibleInScroll[position])
						{
							if (position == 0)
							{
								inventoryScrollRect.SetSnap(0f, 0f);
							}
							else if (position == itemsVisibleInScroll.Count - 1)
							{
								inventoryScrollRect.SetSnap((inventoryItemSlots - currentItems) * m_ItemWidth, 0f);
							}
							else if (position == lastInventoryIndex)
							{
								inventoryScrollRect.SetSnap(-position * m_ItemWidth, 0f);
							}
							else if (position > lastInventoryIndex)
							{
								inventoryScrollRect.SetSnap((inventoryItemSlots - position - 1) * m_ItemWidth, 0f);
							}
							else if (position < lastInventoryIndex)
							{
								inventoryScrollRect.SetSnap(-position * m_ItemWidth, 0f);
							}
						}

						lastInventoryIndex = currentFocusedItem.Position;
					}
					else
					{
						if (infoItemsVisibleInScroll != null && position >= 0 && position < infoItemsVisibleInScroll.Count && !infoItemsVisibleInScroll[position])
						{
							if (position == 0)
							{
								infoItemsScrollRect.SetSnap(0f, 0f);
							}
							else if (position == infoItemsVisibleInScroll.Count - 1)
							{
								infoItemsScrollRect.SetSnap((infoItemSlots - currentInfoItems) * m_ItemWidth, 0f);
							}
							else if (position == lastInfoItemIndex)
							{
								infoItemsScrollRect.SetSnap(-position * m_ItemWidth, 0f);
							}
							else if (position > lastInfoItemIndex)
							{
								infoItemsScrollRect.SetSnap((infoItemSlots - position - 1) * m_ItemWidth, 0f);
							}
							else if (position < lastInfoItemIndex)
							{
								infoItemsScrollRect.SetSnap(-position * m_ItemWidth, 0f);
							}
						}

						lastInfoItemIndex = currentFocusedItem.Position;
					}

					MAUWorld.Instance.UIController.GamePadUI.MiniA.transform.SetParent(currentFocusedItem.transform);
					MAUWorld.Instance.UIController.GamePadUI.MiniA.SetPosition(new Vector2(96f, 206f));
					StartCoroutine(ShowMiniAOnAnimationFinished());

					if (currentFocusedItem != null)
					{
						MAUWorld.Instance.UIController.ViewportUI.ViewportButtonsController.Hide(false, true);
						MAUWorld.Instance.UIController.ViewportUI.ViewportButtonsControllerClose.Hide(false, true);
					}

					return true;
				}
			}
		}
		return false;
	}

	private IEnumerator ShowMiniAOnAnimationFinished()
	{
		// The first time the gamepad use item icon always appear in the top right corner instead of animating to the right position.
		// This is a work around to fix this issue.
		MAUWorld.Instance.UIController.GamePadUI.MiniA.Show(false);
		yield return null;

		while(InventoryPositionAnis.Count > 0 || InventorySizeAnis.Count > 0)
		{
			yield return null;
		}

		if (currentFocusedItem != null)
		{
			MAUWorld.Instance.UIController.GamePadUI.MiniA.Show(true);
		}
	}

	private bool OnScrollItemsVisibleStateChange(GameEvent gameEvent, params object[] param)
	{
		if (param != null && param.Length == 2)
		{
			MAUScrollRect sender = (MAUScrollRect)param[0];
			
			if (sender == m_ItemsScroll.gameObject.GetComponent<MAUScrollRect>())
			{
				itemsVisibleInScroll = (List<bool>)param[1];
			}
			else if (sender == m_InfoItemsScroll.gameObject.GetComponent<MAUScrollRect>())
			{
				infoItemsVisibleInScroll = (List<bool>)param[1];
			}
		}
		else
		{
			Debug.Log("[OnScrollItemsVisibleStateChange] Parámetros incorrectos.");
		}

		return false;
	}

	private bool OnViewportCloseAnimationEnds(GameEvent gameEvent, params object[] param)
	{
		if (closeInventoryPending)
		{
			AutoClose();
			closeInventoryPending = false;
		}
		else if (IsShowing)
		{
			if (MAUButtonsMapping.triggerButtonPressed == MAUGamePadButton.LT)
			{
				FocusInventoryItem();
			}
			else if (MAUButtonsMapping.triggerButtonPressed == MAUGamePadButton.RT)
			{
				FocusInfoItem();
			}
		}

		return false;
	}

	private bool OnItemsToUseWithWindowsClosed(GameEvent gameEvent, params object[] param)
	{
		StartCoroutine(RequeteFocus());
		return false;
	}

	private IEnumerator RequeteFocus()
	{
		// The refocus waits one frame after the use windows close before focusing again.
		yield return null;

		if (MAUButtonsMapping.triggerButtonPressed == MAUGamePadButton.LT)
		{
			FocusInventoryItem();
		}
		else if (MAUButtonsMapping.triggerButtonPressed == MAUGamePadButton.RT)
		{
			FocusInfoItem();
		}
	}

	private void SubscribeContinuousDisplacement()
	{
		MAUGamepadContinuousDisplacement displacement = gameObject.GetComponent<MAUGamepadContinuousDisplacement>();

		if (displacement != null)
		{
			displacement.AddListener(DisplacementUpdateCondition, DisplacementCallback);
		}
	}

	private void UnsubscribeContinuousDisplacement()
	{
		MAUGamepadContinuousDisplacement displacement = gameObject.GetComponent<MAUGamepadContinuousDisplacement>();

		if (displacement != null)
		{
			displacement.RemoveListener(DisplacementUpdateCondition, DisplacementCallback);
		}
	}

	private bool DisplacementUpdateCondition()
	{
		// The this != null check guards against a destroyed component that is still registered
		// with the displacement handler.
		return (this != null && MAUWorld.Instance.InputMode == MAUInputMode.GamePad
			&& PlayerNumber == MAUWorld.Instance.CurrentPlayerControl
			&& !MAUInventoryManager.Instance.Lock
			&& IsShowing
			&& IsItemFocused);
	}

	private void DisplacementCallback(MAUGamePadButton dir)
	{
		switch (dir)
		{
			case MAUGamePadButton.DPadLeft:
				// Repeated d-pad input reuses the press handler, so it follows the same focus
				// rules.
				OnGamepadButtonPressed(GameEvent.GamepadButtonPressed, MAUGamePadButton.DPadLeft);
				break;
			case MAUGamePadButton.DPadRight:
				OnGamepadButtonPressed(GameEvent.GamepadButtonPressed, MAUGamePadButton.DPadRight);
				break;
		}
	}
}
