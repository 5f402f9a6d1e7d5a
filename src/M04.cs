/*
 * Runs one room scene as a Unity component: it handles entering and leaving, a mirror that shows a
 * different vision each time it opens, a drawer and candles whose state is saved as incidents, and
 * the closing sequence. Most public methods are empty or small handlers, and several chosen dialog
 * rows are kept through MAUSL.KeepPhrase. Entry starts from M04_OnOpen, which positions the drawer
 * from its saved state and starts JohnEnters. CheckJohnToShow chooses currentPlayVideo, and the
 * viewport-close listener it registers later resets that same player. M04_Table_OnOpen caches
 * y1Texture for the skeleton handler, and the Lamp handler starts EndM04 to leave the room once
 * the lamp incident is met.
 */
using System.Collections;
using UnityEngine;

public class M04 : MonoBehaviour
{
	/// <summary>
	/// Requires a non-empty m_johnsMirror; the modulo keeps the result within its bounds however
	/// large the open count grows.
	/// </summary>
	private int JohnIndex
	{
		get
		{
			// Mirror opens cycle through the eight visions in m_johnsMirror: with 9 recorded opens
			// the index is 9 % 8 = 1, "Mirror_TibetBald".
			return (int)(MAUSL.GetActivatedTimes("Mirror_OnOpen") % (ulong)this.m_johnsMirror.Length);
		}
	}
	/// <summary>
	/// Picks the video player for the current platform, moves the enabled hotspot from the previous
	/// vision to the one JohnIndex selects, plays its video (except on PS4), opens it, and
	/// registers the listener that later resets the chosen player.
	/// </summary>
	private void CheckJohnToShow()
	{
		this.currentPlayVideo = null;
		switch (Application.platform)
		{
		case RuntimePlatform.PS4:
			this.currentPlayVideo = this.m_mirrorPlayer_PS4;
			break;
		case RuntimePlatform.XboxOne:
			this.currentPlayVideo = this.m_mirrorPlayer_Xbox;
			break;
		default:
			this.currentPlayVideo = this.m_mirrorPlayer_AVPro;
			break;
		}
		// m_currentJohn is null before the first mirror open, so nothing is disabled then;
		// afterwards the previous vision's hotspot is turned off before the next is enabled.
		if (this.m_currentJohn != null)
		{
			MAUSL.DisableHotspot(this.m_currentJohn);
		}
		this.m_currentJohn = this.m_johnsMirror[this.JohnIndex];
		MAUSL.EnableHotspot(this.m_currentJohn);
		if (Application.platform != RuntimePlatform.PS4)
		{
			// The clip name is the hotspot name with underscores removed, e.g. "Mirror_JohnKid"
			// gives "VM_MirrorJohnKid".
			this.currentPlayVideo.Play("VM_" + this.m_currentJohn.Replace("_", string.Empty), true);
		}
		MAUHotspotManager.Instance.OpenHotspot(this.m_currentJohn, true);
		MAUMessaging.AddListener(GameEvent.ViewportCloseAnimationEnds, this.OnViewportCloseAnimationEnds, true);
	}
	/// <summary>
	/// Uses the currentPlayVideo field set by CheckJohnToShow, so that method must have run before
	/// this event fires.
	/// </summary>
	private bool OnViewportCloseAnimationEnds(GameEvent gameEvent, object[] param)
	{
		this.currentPlayVideo.Reset();
		return false;
	}
	/// <summary>
	/// Walks the player in, enables ExitBlock, and keeps input locked for two seconds before
	/// restoring input and cursor; on the first recorded open (count 1) it sets a progress
	/// incident, otherwise it autosaves.
	/// </summary>
	public IEnumerator JohnEnters()
	{
		MAUWorld.Instance.CurrentPlayer.MoveTo(this.m_johnEntersPoint.position, false, false, false, null);
		MAUSL.EnableGameObject("ExitBlock");
		yield return new WaitForSeconds(2f);
		MAUWorld.Instance.LockInput = false;
		MAUSL.CursorShow();
		if (MAUSL.GetActivatedTimes("OnOpen") == 1UL)
		{
			MAUSL.SetProgressIncident("MP_FirstTimeInM04");
		}
		else
		{
			MAUSavedGamesManager.Instance.AutoSaveSceneChanged();
		}
	}
	/// <summary>
	/// ExitBlock is disabled so the character can walk out, then restored before the M03 scene
	/// opens; input stays locked for the whole walk.
	/// </summary>
	public IEnumerator JohnExit()
	{
		MAUWorld.Instance.LockInput = true;
		MAUSL.CursorHide();
		MAUSL.DisableGameObject("ExitBlock", false);
		yield return base.StartCoroutine(MAUSL.Character_Goto_Coroutine("John_Catacumbas", this.m_goingToM03));
		// The fade is started without being yielded, so the walk to m_johnExitPoint runs while the
		// screen fades.
		MAUWorld.Instance.Veil.FadeOut(2f, 0f);
		yield return base.StartCoroutine(MAUSL.Character_Goto_Coroutine("John_Catacumbas", this.m_johnExitPoint));
		MAUSL.EnableGameObject("ExitBlock");
		MAUSL.OpenScene("M03_Well|1", false);
	}
	/// <summary>
	/// Restores the drawer's saved position before fading in, so a reloaded room matches the
	/// "M04_Drawer" incident.
	/// </summary>
	public void M04_OnOpen()
	{
		MAUSL.PlaySound(MAUSoundType.Ambience, "Ambience", false, 0f);
		// Sets "M04_Entered" only while it is still "False", so later entries leave it unchanged.
		if (MAUSL.CheckIncidentState("M04_Entered", "False"))
		{
			MAUSL.SetIncident("M04_Entered", "True", false);
		}
		// Any drawer state other than "Closed" places the drawer at the open position.
		if (MAUSL.CheckIncidentState("M04_Drawer", "Closed"))
		{
			this.Drawer.transform.position = this.DrawerPosClosed.position;
		}
		else
		{
			this.Drawer.transform.position = this.DrawerPosOpen.position;
		}
		MAUWorld.Instance.Veil.FadeIn(1f);
		base.StartCoroutine(this.JohnEnters());
	}
	public void M04_OnOpen_OnOpen()
	{
	}
	public void M04_Mirror()
	{
		this.CheckJohnToShow();
	}
	public void M04_Mirror_OnOpen()
	{
	}
	public void M04_Mirror_JohnKid()
	{
	}
	public void M04_Mirror_JohnKid_Enable_2()
	{
	}
	public void M04_Mirror_JohnKid_Bar_2()
	{
	}
	public void M04_Mirror_JohnKid_Laser_2()
	{
	}
	public void M04_Mirror_JohnKid_IceAxe_2()
	{
	}
	public void M04_Mirror_JohnKid_IceAxe_4()
	{
	}
	public void M04_Mirror_TibetBald()
	{
	}
	public void M04_Mirror_TibetBald_Enable_2()
	{
	}
	public void M04_Mirror_TibetBald_Bar_2()
	{
	}
	public void M04_Mirror_TibetBald_Bar_4()
	{
	}
	public void M04_Mirror_TibetBald_Torch_2()
	{
	}
	public void M04_Mirror_TibetBald_RopeCatacombs_2()
	{
	}
	public void M04_Mirror_TibetBald_RopeCatacombs_4()
	{
	}
	public void M04_Mirror_JohnScriptorium()
	{
	}
	public void M04_Mirror_JohnScriptorium_Enable_2()
	{
	}
	public void M04_Mirror_JohnScriptorium_RopeCatacombs_2()
	{
	}
	public void M04_Mirror_JohnScriptorium_Letter_2()
	{
	}
	public void M04_Mirror_JohnScriptorium_Letter_4()
	{
	}
	public void M04_Mirror_JohnScriptorium_MedallionJohn_2()
	{
	}
	public void M04_Mirror_Choke()
	{
	}
	public void M04_Mirror_Choke_Enable_2()
	{
	}
	public void M04_Mirror_Choke_Enable_4()
	{
	}
	public void M04_Mirror_Choke_Torch_2()
	{
	}
	public void M04_Mirror_JohnChurch()
	{
	}
	public void M04_Mirror_JohnChurch_Enable_2()
	{
	}
	public void M04_Mirror_JohnChurch_Enable_4()
	{
	}
	public void M04_Mirror_JohnChurch_MedallionJohn_2()
	{
	}
	public void M04_Mirror_JohnChurch_MedallionJohn_4()
	{
	}
	public void M04_Mirror_JohnChurch_IceAxe_2()
	{
	}
	public void M04_Mirror_JohnChurch_Letter_2()
	{
	}
	public void M04_Mirror_JohnInterview()
	{
	}
	public void M04_Mirror_JohnInterview_Enable_2()
	{
	}
	public void M04_Mirror_TibetHair()
	{
	}
	public void M04_Mirror_TibetHair_Enable_2()
	{
	}
	public void M04_Mirror_JohnCatacombs()
	{
	}
	public void M04_Mirror_JohnCatacombs_Enable_2()
	{
	}
	public void M04_Mirror_JohnCatacombs_Enable_4()
	{
	}
	public void M04_Table()
	{
	}
	/// <summary>
	/// Puts the drawer animation into its open state when the incident says so, and caches the
	/// viewport's "Y1Texture" child for M04_Table_Skeleton_Enable_2.
	/// </summary>
	public void M04_Table_OnOpen()
	{
		if (MAUSL.CheckIncidentState("M04_Drawer", "Open"))
		{
			MAUSL.SetAnimState("Drawer_Inside", "DrawerOpen", 0U, 0f);
			MAUSL.SetAnimParameter("Drawer_Inside", "DrawerOpens", "B", "true");
		}
		this.y1Texture = MAUViewportManager.Instance.CurrentViewport.UnityGameObject.transform.FindChild("Y1Texture").gameObject;
	}
	public void M04_Table_Lamp()
	{
	}
	public void M04_Table_Lamp_Enable_90()
	{
		MAUSL.GetItem("Table_Lamp");
		MAUSL.SetProgressIncident("MP_GetItemLamp");
	}
	public void M04_Table_Drawer()
	{
	}
	/// <summary>
	/// Toggles the drawer: from "Closed" it opens; from any other state it closes. Each branch
	/// updates the animator parameter, the incident, the transform and the sound together so they
	/// stay consistent.
	/// </summary>
	public void M04_Table_Drawer_Enable_90()
	{
		if (MAUSL.CheckIncidentState("M04_Drawer", "Closed"))
		{
			MAUSL.SetAnimParameter("Drawer_Inside", "DrawerOpens", "B", "true");
			MAUSL.SetIncident("M04_Drawer", "Open", false);
			this.Drawer.transform.position = this.DrawerPosOpen.position;
			MAUSL.PlaySoundOnce(MAUSoundType.FX, "M_ABRIR_CAJON", false, 0f, -1f);
		}
		else
		{
			MAUSL.SetAnimParameter("Drawer_Inside", "DrawerOpens", "B", "false");
			MAUSL.SetIncident("M04_Drawer", "Closed", false);
			this.Drawer.transform.position = this.DrawerPosClosed.position;
			MAUSL.PlaySoundOnce(MAUSoundType.FX, "M_CERRAR_CAJON", false, 0f, -1f);
		}
	}
	public void M04_Table_Drawer_MedallionJohn_2()
	{
	}
	public void M04_Table_Drawer_LaserLighterCanteenRopeCatacombsBarIceAxeLampTorchLetter_2()
	{
		// The number of uses of the listed items with the drawer, taken modulo 4, picks the
		// phrase; e.g. 5 uses gives 1 and phrase 4, 7 uses gives 3 and phrase 6.
		ulong cyclePosition = MAUSL.Item_GetUsedTimesWithMultiple("Table_Drawer", out _, new string[]
		{
			"Laser",
			"Lighter",
			"Canteen",
			"RopeCatacombs",
			"IceAxe",
			"Lamp",
			"Torch",
			"Letter"
		}) % 4UL;
		if (cyclePosition == 0UL)
		{
			MAUSL.KeepPhrase(new int[]
			{
				2
			});
		}
		else if (cyclePosition == 1UL)
		{
			MAUSL.KeepPhrase(new int[]
			{
				4
			});
		}
		else if (cyclePosition == 2UL)
		{
			MAUSL.KeepPhrase(new int[]
			{
				2
			});
		}
		else
		{
			MAUSL.KeepPhrase(new int[]
			{
				6
			});
		}
	}
	public void M04_Table_Drawer_LaserLighterCanteenRopeCatacombsBarIceAxeLampTorchLetter_4()
	{
	}
	public void M04_Table_Drawer_LaserLighterCanteenRopeCatacombsBarIceAxeLampTorchLetter_6()
	{
	}
	public void M04_Table_Letter()
	{
	}
	public void M04_Table_Letter_Enable_90()
	{
		MAUSL.GetItem("Table_Letter");
	}
	public void M04_Table_Skeleton()
	{
	}
	/// <summary>
	/// Alternates on the activation count: odd counts (1, 3, ...) keep phrase 2 and briefly show
	/// y1Texture, even counts keep phrase 4.
	/// </summary>
	public void M04_Table_Skeleton_Enable_2()
	{
		if (MAUSL.GetActivatedTimes("Table_Skeleton") % 2UL == 1UL)
		{
			MAUSL.KeepPhrase(new int[]
			{
				2
			});
			// y1Texture is null unless M04_Table_OnOpen has cached it, in which case the phrase
			// plays without the texture.
			if (this.y1Texture != null)
			{
				this.y1Texture.SetActive(true);
				// The texture stays visible only until the current dialog row ends, when
				// DisableY1Texture hides it.
				MAUSL.ExecuteOnCurrentRowEnds(this.DisableY1Texture);
			}
		}
		else
		{
			MAUSL.KeepPhrase(new int[]
			{
				4
			});
		}
	}
	private void DisableY1Texture()
	{
		if (this.y1Texture != null)
		{
			this.y1Texture.SetActive(false);
		}
	}
	public void M04_Table_Skeleton_Enable_4()
	{
	}
	public void M04_Table_Skeleton_Laser_2()
	{
	}
	public void M04_Column()
	{
	}
	/// <summary>
	/// Lighter on the candles is enabled only while they are "Off"; Bar and IceAxe on the triangle
	/// are enabled only once MedallionJohn has been used there at least once.
	/// </summary>
	public void M04_Column_OnOpen()
	{
		MAUSL.HotspotActionEnabled("Lighter", "Column_Candles", MAUSL.CheckIncidentState("M04_Candles", "Off"), false);
		MAUSL.HotspotActionEnabled("Bar", "TriangleAmp_OnOpen", MAUSL.Item_GetUsedTimesWith("MedallionJohn", "TriangleAmp_OnOpen", false) > 0UL, false);
		MAUSL.HotspotActionEnabled("IceAxe", "TriangleAmp_OnOpen", MAUSL.Item_GetUsedTimesWith("MedallionJohn", "TriangleAmp_OnOpen", false) > 0UL, false);
	}
	public void M04_Column_Text()
	{
	}
	public void M04_Column_Text_Enable_2()
	{
	}
	public void M04_Column_Candles()
	{
	}
	/// <summary>
	/// The first activation keeps the default row; from the second on, Random.Range(0, 2) returns 0
	/// or 1, so phrases 2 and 6 are equally likely.
	/// </summary>
	public void M04_Column_Candles_Enable_2()
	{
		if (MAUSL.GetActivatedTimes("Column_Candles") > 1UL)
		{
			if (UnityEngine.Random.Range(0, 2) == 0)
			{
				MAUSL.KeepPhrase(new int[]
				{
					2
				});
			}
			else
			{
				MAUSL.KeepPhrase(new int[]
				{
					6
				});
			}
		}
	}
	public void M04_Column_Candles_Enable_4()
	{
	}
	public void M04_Column_Candles_Enable_6()
	{
	}
	/// <summary>
	/// Already-lit candles only show the forbidden feedback; otherwise the lighting video plays
	/// with hotspots hidden, click-closing blocked and input locked until OnVM_LightCandles_Ends.
	/// </summary>
	public void M04_Column_Candles_Lighter_90()
	{
		if (MAUSL.CheckIncidentState("M04_Candles", "On"))
		{
			MAUSL.ShowForbidden("Lighter");
			return;
		}
		MAUWorld.Instance.UIController.ViewportUI.HotspotsController.Hide();
		MAUSL.OverlapVideoInViewport("VM_LightCandles", MAUViewportManager.Instance.CurrentViewport, true, this.OnVM_LightCandles_Ends);
		MAUViewportManager.Instance.AvoidCloseViewportWithClick = true;
		MAUWorld.Instance.LockInput = true;
		MAUWorld.Instance.UIController.Cursor.HideAndLock(false);
	}
	/// <summary>
	/// Reverses the locks set before the video, records the candles as "On", and re-runs the enable
	/// check, which now disables the Lighter action.
	/// </summary>
	private void OnVM_LightCandles_Ends()
	{
		MAUViewportManager.Instance.AvoidCloseViewportWithClick = false;
		MAUInventoryManager.Instance.UseWindowController.CloseAllItemToUseWithWindows();
		MAUWorld.Instance.LockInput = false;
		MAUWorld.Instance.UIController.Cursor.UnlockAndShow();
		MAUSL.SetIncident("M04_Candles", "On", false);
		MAUSL.HotspotActionEnabled("Lighter", "Column_Candles", MAUSL.CheckIncidentState("M04_Candles", "Off"), false);
	}
	public void M04_Column_Triangle()
	{
	}
	public void M04_Column_Triangle_Enable_90()
	{
		base.StartCoroutine(this.OpenHotspotTriangleAmp());
	}
	/// <summary>
	/// Waits half a second with input locked, swaps the Column viewport for TriangleAmp, and waits
	/// one more frame before giving input back.
	/// </summary>
	private IEnumerator OpenHotspotTriangleAmp()
	{
		MAUSL.LockInputAndHideCursor();
		yield return new WaitForSeconds(0.5f);
		MAUSL.CloseViewport("Column", false);
		MAUSL.OpenHotspot("TriangleAmp", false);
		yield return null;
		MAUSL.UnlockInputAndShowCursor();
	}
	public void M04_TriangleAmp_OnOpen()
	{
	}
	/// <summary>
	/// Before the medallion has been used, the letter state picks the lines: the first time 2 and 4
	/// (letter not "WithoutSeal") or 2 and 6, marked "Next" so later visits keep only 8; after any
	/// medallion use, phrase 10.
	/// </summary>
	public void M04_TriangleAmp_OnOpen_Enable_2()
	{
		if (MAUSL.Item_GetUsedTimesWith("MedallionJohn", "TriangleAmp_OnOpen", false) == 0UL)
		{
			if (!MAUSL.CheckIncidentState("M00_Letter", "WithoutSeal"))
			{
				if (MAUSL.CheckIncidentState("M04_Column_Triangle_FergusLetterNotOpened", "First"))
				{
					MAUSL.KeepPhrase(new int[]
					{
						2,
						4
					});
					MAUSL.SetIncident("M04_Column_Triangle_FergusLetterNotOpened", "Next", false);
				}
				else
				{
					MAUSL.KeepPhrase(new int[]
					{
						8
					});
				}
			}
			else if (MAUSL.CheckIncidentState("M04_Column_Triangle_FergusLetterOpened", "First"))
			{
				MAUSL.KeepPhrase(new int[]
				{
					2,
					6
				});
				MAUSL.SetIncident("M04_Column_Triangle_FergusLetterOpened", "Next", false);
			}
			else
			{
				MAUSL.KeepPhrase(new int[]
				{
					8
				});
			}
		}
		else
		{
			MAUSL.KeepPhrase(new int[]
			{
				10
			});
		}
	}
	public void M04_TriangleAmp_OnOpen_Enable_4()
	{
	}
	public void M04_TriangleAmp_OnOpen_Enable_6()
	{
	}
	public void M04_TriangleAmp_OnOpen_Enable_8()
	{
	}
	public void M04_TriangleAmp_OnOpen_Enable_10()
	{
	}
	/// <summary>
	/// Plays the failure video over the viewport with click-closing blocked and inserts row 10's
	/// text; the end callback only lifts the click-close block.
	/// </summary>
	public void M04_TriangleAmp_OnOpen_MedallionJohn_1()
	{
		MAUWorld.Instance.UIController.ViewportUI.HotspotsController.Hide();
		MAUSL.OverlapVideoInViewport("VM_MedallionColumnFail", MAUViewportManager.Instance.CurrentViewport, true, this.OnVM_MedallionColumnFail_Ends);
		MAUViewportManager.Instance.AvoidCloseViewportWithClick = true;
		MAUSL.InsertRowsTextOnly("M04", "TriangleAmp", "OnOpen", "Enable", new int[]
		{
			10
		});
	}
	private void OnVM_MedallionColumnFail_Ends()
	{
		MAUViewportManager.Instance.AvoidCloseViewportWithClick = false;
	}
	/// <summary>
	/// Re-evaluates the Bar and IceAxe actions with the same medallion-use condition as
	/// M04_Column_OnOpen.
	/// </summary>
	public void M04_TriangleAmp_OnOpen_MedallionJohn_2()
	{
		MAUSL.HotspotActionEnabled("Bar", "TriangleAmp_OnOpen", MAUSL.Item_GetUsedTimesWith("MedallionJohn", "TriangleAmp_OnOpen", false) > 0UL, false);
		MAUSL.HotspotActionEnabled("IceAxe", "TriangleAmp_OnOpen", MAUSL.Item_GetUsedTimesWith("MedallionJohn", "TriangleAmp_OnOpen", false) > 0UL, false);
	}
	/// <summary>
	/// When "M00_Lamp" is "WithMedallion", phrases 2 and 4 are skipped and EndM04 runs; otherwise
	/// phrase 2 is kept, plus 4 once the medallion has been used.
	/// </summary>
	public void M04_TriangleAmp_OnOpen_Lamp_2()
	{
		if (!MAUSL.CheckIncidentState("M00_Lamp", "WithMedallion"))
		{
			if (MAUSL.Item_GetUsedTimesWith("MedallionJohn", "TriangleAmp_OnOpen", false) == 0UL)
			{
				MAUSL.KeepPhrase(new int[]
				{
					2
				});
			}
			else
			{
				MAUSL.KeepPhrase(new int[]
				{
					2,
					4
				});
			}
		}
		else
		{
			MAUSL.SkipDialogPhrase(new int[]
			{
				2,
				4
			});
			base.StartCoroutine(this.EndM04());
		}
	}
	/// <summary>
	/// The 2.5 s and 0.5 s waits together match the 3 s fade before viewports close; then the
	/// reverb zone is swapped, sounds fade, the outro plays in full, and the next scene opens after
	/// a further 2 s.
	/// </summary>
	private IEnumerator EndM04()
	{
		MAUSL.LockInputAndHideCursor();
		MAUInventoryManager.Instance.CurrentInventory.Show(false, 0f);
		MAUWorld.Instance.Veil.FadeOut(3f, 0f);
		yield return new WaitForSeconds(2.5f);
		MAUSL.CloseAllItemToUseWithWindows();
		yield return new WaitForSeconds(0.5f);
		yield return base.StartCoroutine(MAUSL.CloseAllViewports_Coroutine());
		MAUWorld.Instance.SoundController.reverbZone = this.M04_reverbZone;
		MAUSL.FadeSound(MAUSoundType.Music, "Catacombs", 0f, 4f);
		MAUSL.FadeSound(MAUSoundType.Ambience, "Ambience", 0f, 8f);
		yield return base.StartCoroutine(MAUSL.ShowVideoFullScreen_Coroutine("VM_Outro", true, string.Empty, string.Empty, string.Empty));
		yield return new WaitForSeconds(2f);
		MAUSL.OpenScene("N06_Cell_Chandelier|0", true);
		MAUAchievementsManager.IncrementIncident("BLOCK_M_FINISHED", 1);
	}
	public void M04_TriangleAmp_OnOpen_Lamp_4()
	{
	}
	public void M04_TriangleAmp_OnOpen_BarIceAxe_2()
	{
	}
	public void M04_TriangleAmp_OnOpen_Laser_2()
	{
	}
	public void M04_ExitM03()
	{
		base.StartCoroutine(this.JohnExit());
	}
	/// <summary>
	/// Order sets the vision sequence used by JohnIndex; each entry is both a hotspot name and the
	/// source of its video name.
	/// </summary>
	private string[] m_johnsMirror = new string[]
	{
		"Mirror_JohnKid",
		"Mirror_TibetBald",
		"Mirror_JohnScriptorium",
		"Mirror_Choke",
		"Mirror_JohnChurch",
		"Mirror_JohnInterview",
		"Mirror_TibetHair",
		"Mirror_JohnCatacombs"
	};
	private GameObject y1Texture;
	public Transform DrawerPosClosed;
	public Transform DrawerPosOpen;
	public Transform m_johnEntersPoint;
	public Transform m_johnExitPoint;
	public Transform m_goingToM03;
	public GameObject Drawer;
	public MAUPlayVideo m_mirrorPlayer_Xbox;
	public MAUPlayVideo m_mirrorPlayer_PS4;
	public MAUPlayVideo m_mirrorPlayer_AVPro;
	/// <summary>
	/// Chosen per platform in CheckJohnToShow and reset when the viewport close animation ends.
	/// </summary>
	private MAUPlayVideo currentPlayVideo;
	/// <summary>
	/// Null until the first mirror open; holds the vision hotspot that is currently enabled.
	/// </summary>
	private string m_currentJohn;
	public AudioReverbZone M04_reverbZone;
}
