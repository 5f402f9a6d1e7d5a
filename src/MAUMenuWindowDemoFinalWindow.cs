/*
 * Shows a closing demo message and then quits the application. Show locks input, hides the close
 * button and makes the text invisible. ShowEnds starts a coroutine that fades the veil out and
 * fades the text in over 2.5 seconds. After any key press it fades the text out again, waits one
 * second and quits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MAUMenuWindowDemoFinalWindow : MAUMenuWindow
{
	public Text text;

    public override void Initialize()
    {
        if (!initialized)
        {
            base.Initialize();
            initialized = true;
        }
    }

    public override void Show()
    {
        base.Show();

        MAUSL.LockInputAndHideCursor();

        WindowManager.buttonClose.SetActive(false);
        text.color = Color.clear;
    }

    public override void ShowEnds()
    {
        base.ShowEnds();

        WindowManager.buttonClose.SetActive(false);
        // The close button is hidden again here as well as in Show.
        StartCoroutine(DemoWindowCoroutine());
    }

    public override void Hide()
    {
        base.Hide();
    }

    private IEnumerator DemoWindowCoroutine()
    {
        MAUWorld.Instance.Veil.FadeOut(0.3f);

        yield return new WaitForSeconds(0.3f);

        Tweener tween = TweenColorUIText.Begin(text.gameObject, 2.5f, Color.white);

        while (tween.enabled)
        {
            yield return null;
        }

        // Input.anyKeyDown is polled once per frame, so any key or mouse button moves on.
        while (!Input.anyKeyDown)
        {
            yield return null;
        }

        tween = TweenColorUIText.Begin(text.gameObject, 2.5f, Color.clear);

        while (tween.enabled)
        {
            yield return null;
        }

        yield return new WaitForSeconds(1.0f);

        Application.Quit();
    }
}
