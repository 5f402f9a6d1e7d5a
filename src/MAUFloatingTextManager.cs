/*
 * Makes each floating text as a child of this object, starting clear and in the current language's
 * font, then starts its display. Every text made is kept in a list, so HideAll can hide them all
 * with one fade time.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes the floating texts and hides them all at once.
/// </summary>
public class MAUFloatingTextManager : MonoBehaviour
{
	public static MAUFloatingTextManager Instance { get; private set; }

	private List<MAUFloatingText> texts = new List<MAUFloatingText>();

	private void Awake()
	{
		Instance = this;
	}

	public MAUFloatingText ShowText(string text, float x, float y, MAUFloatingText.TextPivot pivot, TextAlignment alignment, float time)
	{
		GameObject textObject = new GameObject("FloatingText");
		textObject.transform.SetParent(transform);
		MAUFloatingText floatingText = textObject.AddComponent<MAUFloatingText>();
		floatingText.Text.color = Color.clear;
		floatingText.Text.font = MAUWorld.Instance.UIController.GetLanguageFont();
		// Nothing in this class removes a text, so the list keeps every text ever made.
		texts.Add(floatingText);
		floatingText.ShowText(text, x, y, pivot, alignment, time);
		return floatingText;
	}

	public void HideAll(float time)
	{
		foreach (MAUFloatingText text in texts)
		{
			text.Hide(time);
		}
	}
}
