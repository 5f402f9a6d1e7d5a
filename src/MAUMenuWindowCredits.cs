/*
 * Runs a scrolling credits screen, either from the settings menu or at the end of the game, as
 * chosen by WindowManager.IsShowingEndCredits. Show resets the scroll and borders and starts
 * CreditsCoroutine, which plays an intro video and then builds the whole layout through
 * BuildCredits, BuildSection and BuildSubsection. It then moves the ScrollRect from top to bottom
 * over `time` seconds, which Pause can halt. The builders share the running cursor yPos and draw
 * pooled Text and Image objects placed under Content. Update, OnGamepadButtonPressed and
 * OnPointerDown drive pausing, skipping and the auto-hiding gamepad hints. HideEnds stops any
 * running build or scroll, returns every pooled object and reports whether the credits ran to
 * their end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MAUMenuWindowCredits : MAUMenuWindow, IPointerDownHandler
{
	public ScrollRect scroll;
	/// <summary>
	/// Seconds of unpaused scrolling from the top of the content to its bottom. Time spent paused
	/// does not count toward it.
	/// </summary>
	public float time;
	/// <summary>
	/// Font sizes for the three kinds of credit text: role titles on the left, names on the right,
	/// and rows without names, which are centred.
	/// </summary>
	public int leftFontSize = 32;
	public int rightFontSize = 40;
	public int centerFontSize = 44;
	public float lineSpacing = 1.0f;
	/// <summary>
	/// Horizontal gap, in pixels, between the centre line and the right edge of the left column.
	/// The right column starts exactly at the centre.
	/// </summary>
	public float pixelsToCenter = 16.0f;
	/// <summary>
	/// Moves each left-column text this many pixels further down than the right-column text on the
	/// same row.
	/// </summary>
	public float leftTextYOffset = 8.0f;
	/// <summary>
	/// Gradient colours given at once to left and centred texts. Right-column names stay white.
	/// </summary>
	Color startColor = new Color(165 / 255.0f, 133 / 255.0f, 117 / 255.0f);
	Color endColor = new Color(242 / 255.0f, 239 / 255.0f, 224 / 255.0f);
    /// <summary>
    /// Basic unit of vertical spacing. It is added after every logo and row, and AddGaps(n) adds n
    /// of these units.
    /// </summary>
    public float spaceBetweenSubsections = 50.0f;

    private Coroutine creditsCoroutine;
    /// <summary>
    /// Running distance in pixels from the top of Content to where the next element goes. Elements
    /// are placed at -yPos because they are anchored to the top. The final value becomes the height
    /// of Content.
    /// </summary>
    private float yPos;

    public RectTransform Content => scroll.content;

    public Image[] borderFades;

    /// <summary>
    /// All texts ever created, kept so ReturnAllTexts can deactivate every one of them. The stack
    /// holds only the texts that are free for reuse.
    /// </summary>
    private List<Text> existingTexts = new List<Text>();
    private Stack<Text> availableTexts = new Stack<Text>();

    /// <summary>
    /// Same pooling scheme as the texts, used for the logos.
    /// </summary>
    private List<Image> existingImages = new List<Image>();
    private Stack<Image> availableImages = new Stack<Image>();

    /// <summary>
    /// Height in pixels given to every border fade image in Show. Their width is the reference
    /// resolution width.
    /// </summary>
    private int borderFadesSize = 64;
    private bool showingCredits;
    private bool paused;
    public bool IsShowingCredits => showingCredits;
    public bool IsPaused => paused;
    public GameObject raycastTarget;
    private MAUFloatingText[] gamepadTexts;
    /// <summary>
    /// ShowGamepadControls sets this flag, and only a later Update turns it into
    /// showingGamepadButtons. OnGamepadButtonPressed acts only on showingGamepadButtons, so a press
    /// handled in the frame that reveals the hints is not also taken as Skip or Pause.
    /// </summary>
    private bool showingGamepadButtonsNextFrame;
    private bool showingGamepadButtons;
    private float gamepadTextsAnimationTime = 0.5f;
    /// <summary>
    /// Countdown in seconds before the gamepad hints hide again. Any key press resets it to
    /// hideGamepadButtonsTime, and it only runs while the hints are shown and the credits are not
    /// paused.
    /// </summary>
    private float hideGamepadButtonsElapsedTime;
    private float hideGamepadButtonsTime = 5.0f;
    /// <summary>
    /// Video names. The "settings" pair is used when the credits open from the menu and the
    /// "endGame" pair when IsShowingEndCredits is true. Only the settings end video is ever played.
    /// </summary>
    public string settingsBeginVideo;
    public string settingsEndVideo;
    public string endGameBeginVideo;
    public string endGameEndVideo;
    /// <summary>
    /// Set true only when CreditsCoroutine reaches its end. It stays false if the window is hidden
    /// first, and HideEnds passes it on.
    /// </summary>
    private bool completed;

    public override void Initialize()
    {
        if (!initialized)
        {
            base.Initialize();
            initialized = true;
        }
    }

    /// <summary>
    /// Hides the borders instantly and disables the raycast target so a click cannot pause before
    /// scrolling starts. It then puts the scroll at its top, since a normalized y of 1 is the top
    /// in a ScrollRect, and starts the whole sequence.
    /// </summary>
    public override void Show()
    {
        base.Show();
        WindowManager.HideButtonClose();
        WindowManager.HideButtonBack();
        FadeBorders(0, 0);
        raycastTarget.SetActive(false);
        for (int i = 0; i < borderFades.Length; i++)
        {
            borderFades[i].rectTransform.sizeDelta = new Vector2(MAUConstants.REFERENCE_RESOLUTION_WIDTH, borderFadesSize);
        }
        scroll.normalizedPosition = new Vector2(0.0f, 1.0f);
        creditsCoroutine = StartCoroutine(CreditsCoroutine());
    }

    /// <summary>
    /// The left hint is always "Skip". The right hint reads "Pause" or "Resume" to match the
    /// current state. Both labels are created once and then reused. The left label sits 50 pixels
    /// in from the left and the right label 50 pixels in from the right, both 50 pixels below the
    /// reference height.
    /// </summary>
    private void ShowGamepadControls(bool animated = false)
    {
        // Set before the input mode check, so Update still promotes it in the next frame.
        showingGamepadButtonsNextFrame = true;
        if (MAUWorld.Instance.InputMode != MAUInputMode.GamePad)
        {
            return;
        }
        string leftText = MAUWorld.Instance.Script.GetGeneralStringText("Skip");
        string rightText = MAUWorld.Instance.Script.GetGeneralStringText(!paused ? "Pause" : "Resume");
        if (gamepadTexts == null)
        {
            gamepadTexts = new MAUFloatingText[2];
            gamepadTexts[0] = MAUFloatingTextManager.Instance.ShowText(leftText, 50, MAUConstants.REFERENCE_RESOLUTION_HEIGHT - 50, MAUFloatingText.TextPivot.LeftDown, TextAlignment.Left, !animated ? 0 : gamepadTextsAnimationTime);
            gamepadTexts[1] = MAUFloatingTextManager.Instance.ShowText(rightText, MAUConstants.REFERENCE_RESOLUTION_WIDTH - 50, MAUConstants.REFERENCE_RESOLUTION_HEIGHT - 50, MAUFloatingText.TextPivot.LeftDown, TextAlignment.Center, !animated ? 0 : gamepadTextsAnimationTime);
        }
        else
        {
            gamepadTexts[0].ShowText(leftText, 50, MAUConstants.REFERENCE_RESOLUTION_HEIGHT - 50, MAUFloatingText.TextPivot.LeftDown, TextAlignment.Left, !animated ? 0 : gamepadTextsAnimationTime);
            gamepadTexts[1].ShowText(rightText, MAUConstants.REFERENCE_RESOLUTION_WIDTH - 50, MAUConstants.REFERENCE_RESOLUTION_HEIGHT - 50, MAUFloatingText.TextPivot.LeftDown, TextAlignment.Center, !animated ? 0 : gamepadTextsAnimationTime);
        }
    }

    private void HideGamepadControls(bool animated = false)
    {
        showingGamepadButtons = false;
        // Hides all floating texts, not only the two hints, either at once or over the animation
        // time.
        MAUFloatingTextManager.Instance.HideAll(!animated ? 0 : gamepadTextsAnimationTime);
    }

    /// <summary>
    /// Both buttons act only while the hints are visible and the credits are scrolling. Accept
    /// toggles the pause. Cancel leaves: through the window manager's close path from settings, or
    /// by going to the kick-start screen after the game's end.
    /// </summary>
    public override void OnGamepadButtonPressed(MAUGamePadButton button)
    {
        switch (button)
        {
            case MAUGamePadButton.Accept:
                if (showingGamepadButtons && showingCredits)
                {
                    Pause();
                }
                break;
            case MAUGamePadButton.Cancel:
                if (showingGamepadButtons && showingCredits)
                {
                    if (!WindowManager.IsShowingEndCredits)
                    {
                        WindowManager.OnButtonClosePressed();
                    }
                    else
                    {
                        MAUWorld.Instance.GoToKickStart();
                    }
                }
                break;
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // In mouse mode any click on the window toggles the pause. The raycast target is active
        // only while the credits scroll.
        if (MAUWorld.Instance.InputMode == MAUInputMode.MouseAndKeyboard)
        {
            Pause();
        }
    }

    public override void Hide()
    {
        base.Hide();
        raycastTarget.SetActive(false);
    }

    public override void HideEnds()
    {
        base.HideEnds();

        // Stops the sequence if the window is hidden while it is still running. The handle is
        // already null when the coroutine finished by itself.
        if (creditsCoroutine != null)
        {
            StopCoroutine(creditsCoroutine);
            creditsCoroutine = null;
        }

        // Returns all pooled objects before reporting, so a later Show rebuilds from a full pool.
        ReturnAllTexts();
        ReturnAllImages();

        WindowManager.SendEndCreditsFinished(completed);

        MAUSL.UnlockInputAndShowCursor();
    }

    /// <summary>
    /// Lays out the whole credits column from top to bottom while advancing yPos, and yields so
    /// sizes are known before each advance. For a reference height H, the first logo's top lands at
    /// 1.01·H, with a further H of space after it. The Content height is set last.
    /// </summary>
    private IEnumerator BuildCredits()
    {
        yPos = 0.0f;
        MAUScriptScreen credits = MAUWorld.Instance.Script.Credits;

        AddGap(MAUConstants.REFERENCE_RESOLUTION_HEIGHT * 1.01f);

        Image image = GetImage("CREDITS_LOGO_UNITY");
        image.rectTransform.anchoredPosition = new Vector2(0, -yPos);
        // Waits one frame before the logo's size is read to advance yPos.
        yield return null;
        yPos += image.rectTransform.sizeDelta.y + spaceBetweenSubsections;

        AddGap(MAUConstants.REFERENCE_RESOLUTION_HEIGHT * 1.0f);

        yield return StartCoroutine(BuildSection(credits, "CreditsMelvevio", "CREDITS_LOGO_MELVEVIO"));

        AddGap(MAUConstants.REFERENCE_RESOLUTION_HEIGHT * 0.5f);

        yield return StartCoroutine(BuildSection(credits, "CreditsStageClear", "CREDITS_LOGO_STAGECLEAR"));

        AddGap(MAUConstants.REFERENCE_RESOLUTION_HEIGHT * 0.5f);

        yield return StartCoroutine(BuildSection(credits, "CreditsLorvevik", "CREDITS_LOGO_LORVEVIK"));

        // AddGaps(3) adds 3 × 50 = 150 pixels with the default spacing.
        AddGaps(3);

        yield return StartCoroutine(BuildSection(credits, "Localization"));

        AddGaps(3);

        yield return StartCoroutine(BuildSection(credits, "RecordingStudio"));

        AddGaps(3);

        yield return StartCoroutine(BuildSection(credits, "CastEnglish"));

        AddGaps(3);

        yield return StartCoroutine(BuildSection(credits, "CastFrench"));

        AddGaps(3);

        yield return StartCoroutine(BuildSection(credits, "QuanticLabs"));

        AddGap(MAUConstants.REFERENCE_RESOLUTION_HEIGHT * 0.5f);

        yield return StartCoroutine(BuildSection(credits, "Thanks"));

        AddGap(MAUConstants.REFERENCE_RESOLUTION_HEIGHT * 0.5f);

        yield return StartCoroutine(BuildSection(credits, "Legal"));

        // Leaves 1.2 screen heights of blank space after the last section, then makes Content
        // exactly yPos tall. A normalized position of 0 therefore shows this trailing space.
        AddGap(MAUConstants.REFERENCE_RESOLUTION_HEIGHT * 1.2f);

        Content.sizeDelta = new Vector2(MAUConstants.REFERENCE_RESOLUTION_WIDTH, yPos);
    }

    /// <summary>
    /// Reads the rows stored under the hotspot sectionName, with an optional logo placed first.
    /// Each row's translated text is the role title and its ScriptCode holds the names. Each row is
    /// placed, one frame is awaited so the content size fitters size it, and then yPos moves past
    /// it.
    /// </summary>
    private IEnumerator BuildSection(MAUScriptScreen credits, string sectionName, string logoName = null)
    {
        MAUScriptRow[] subSections = credits.GetRowsFromHotspot(sectionName);

        if (logoName != null)
        {
            Image logo = GetImage(logoName);
            logo.rectTransform.anchoredPosition = new Vector2(0, -yPos);
            yield return null;
            yPos += logo.rectTransform.sizeDelta.y + spaceBetweenSubsections;
        }

        AddGaps(1);

        for (int i = 0; i < subSections.Length; i++)
        {
            BuildSubsection(subSections[i].GetTranslatedText(MAUWorld.Instance.LanguageManager.CurrentLanguage), subSections[i].ScriptCode, out var leftText, out var rightText, out int leftLines, out int rightLines);
            
            // The ContentSizeFitter on each text updates its size only in a layout pass, so the
            // sizes read below are valid only after this yield.
            yield return null;

            if (rightText != null)
            {
                yPos += rightText.rectTransform.sizeDelta.y + spaceBetweenSubsections;

                // A multi-line title pushes its names down to its last line. For example, a
                // 90-pixel title with 3 lines gives 30 per line, so extraGap is 30 × 2 = 60. The
                // names then drop 60 pixels and yPos grows by 60 more.
                if (leftLines > 1)
                {
                    Vector2 size = leftText.rectTransform.sizeDelta;
                    float extraGap = size.y / leftLines * (leftLines - 1);

                    rightText.rectTransform.anchoredPosition -= new Vector2(0, extraGap);
                    yPos += extraGap;
                }
            }
            else
            {
                yPos += leftText.rectTransform.sizeDelta.y + spaceBetweenSubsections;
            }
        }
    }

    /// <summary>
    /// A row whose names are empty or whitespace becomes a single centred title with no right text.
    /// Otherwise the title goes to the left column and the names to the right, both at the current
    /// yPos.
    /// </summary>
    private void BuildSubsection(string subsectionName, string peopleName, out Text leftText, out Text rightText, out int leftLines, out int rightLines)
    {
        if (peopleName.Trim() != string.Empty)
        {
            leftText = ConfigureText(GetText(), subsectionName, TextAlignment.Left, yPos);
            rightText = ConfigureText(GetText(), peopleName, TextAlignment.Right, yPos);

            leftLines = GetLines(subsectionName);
            rightLines = GetLines(peopleName);
        }
        else
        {
            leftText = ConfigureText(GetText(), subsectionName, TextAlignment.Center, yPos);
            rightText = null;

            leftLines = GetLines(subsectionName);
            rightLines = 0;
        }
    }

    private Text CreateText()
    {
        GameObject gameObject = new GameObject("CreditsText");
        // SetParent keeps the world transform by default, so the scale is reset to one afterwards
        // to match Content's space.
        gameObject.transform.SetParent(Content.transform);
        gameObject.transform.localScale = Vector3.one;
        Text text = gameObject.AddComponent<Text>();
        text.text = string.Empty;
        text.fontStyle = FontStyle.Normal;
        text.lineSpacing = lineSpacing;
        text.supportRichText = false;
        text.alignByGeometry = false;
        text.horizontalOverflow = HorizontalWrapMode.Wrap;
        text.verticalOverflow = VerticalWrapMode.Truncate;
        text.resizeTextForBestFit = false;
        text.color = Color.white;
        text.material = null;
        text.raycastTarget = false;

        // With preferred size on both axes the rect grows to fit its text, so lines break only at
        // '\n'. This is what GetLines counts. BuildSection reads the resulting sizeDelta after a
        // frame.
        ContentSizeFitter csf = gameObject.AddComponent<ContentSizeFitter>();
        csf.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
        csf.verticalFit = ContentSizeFitter.FitMode.PreferredSize;

        // The gradient starts white. ConfigureText then sets its real colours through zero-length
        // tweens.
        MAUUIGradient gradient = gameObject.AddComponent<MAUUIGradient>();
        gradient.GradientType = MAUUIGradient.Type.Radial;
        gradient.m_keepAlpha = true;
        gradient.Offset = 0.39f;
        gradient.StartColor = Color.white;
        gradient.EndColor = Color.white;

        return text;
    }

    /// <summary>
    /// Anchors each text at the top centre of Content. The Left case aligns the text to the right,
    /// with its pivot on the right edge, so titles end pixelsToCenter left of centre. The Right
    /// case aligns names to the left, starting at the centre line. The yPos parameter hides the
    /// field of the same name, and callers pass the field's value.
    /// </summary>
    private Text ConfigureText(Text text, string str, TextAlignment alignment, float yPos)
    {
        text.text = str;
        text.font = WindowManager.GetLanguageFont(MAUWorld.Instance.LanguageManager.CurrentLanguageEnum);

        text.rectTransform.anchorMin = new Vector2(0.5f, 1.0f);
        text.rectTransform.anchorMax = new Vector2(0.5f, 1.0f);

        switch (alignment)
        {
            case TextAlignment.Left:
                text.alignment = TextAnchor.MiddleRight;
                text.fontSize = leftFontSize;
                text.rectTransform.pivot = new Vector2(1.0f, 1.0f);
                text.rectTransform.anchoredPosition = new Vector2(-pixelsToCenter, -(yPos + leftTextYOffset));
                // A tween of duration 0 sets the gradient colour at once.
                TweenStartColorUIGradient.Begin(text.gameObject, 0, startColor);
                TweenEndColorUIGradient.Begin(text.gameObject, 0, endColor);
                break;
            case TextAlignment.Center:
                text.alignment = TextAnchor.MiddleCenter;
                text.fontSize = centerFontSize;
                text.rectTransform.pivot = new Vector2(0.5f, 1.0f);
                text.rectTransform.anchoredPosition = new Vector2(0, -yPos);
                TweenStartColorUIGradient.Begin(text.gameObject, 0, startColor);
                TweenEndColorUIGradient.Begin(text.gameObject, 0, endColor);
                break;
            case TextAlignment.Right:
                text.alignment = TextAnchor.MiddleLeft;
                text.fontSize = rightFontSize;
                text.rectTransform.pivot = new Vector2(0.0f, 1.0f);
                text.rectTransform.anchoredPosition = new Vector2(0, -yPos);
                TweenStartColorUIGradient.Begin(text.gameObject, 0, Color.white);
                TweenEndColorUIGradient.Begin(text.gameObject, 0, Color.white);
                break;
        }

        return text;
    }

    /// <summary>
    /// The top-centre anchor and pivot make an anchoredPosition of (0, -yPos) put the logo's top
    /// edge at yPos, centred horizontally.
    /// </summary>
    private Image CreateImage()
    {
        GameObject gameObject = new GameObject("CreditsImage");
        gameObject.transform.SetParent(Content.transform);
        gameObject.transform.localScale = Vector3.one;
        Image image = gameObject.AddComponent<Image>();
        image.color = Color.white;
        image.material = null;
        image.raycastTarget = false;
        image.type = Image.Type.Simple;
        image.preserveAspect = true;
        image.rectTransform.anchorMin = new Vector2(0.5f, 1.0f);
        image.rectTransform.anchorMax = new Vector2(0.5f, 1.0f);
        image.rectTransform.pivot = new Vector2(0.5f, 1.0f);

        return image;
    }

    private void AddGap(float pixels)
    {
        yPos += pixels;
    }

    private void AddGaps(int gaps)
    {
        yPos += spaceBetweenSubsections * gaps;
    }

    #region Coroutine

    /// <summary>
    /// Hides the background, plays the intro video with input locked and fades the borders in. It
    /// then builds the credits and scrolls them with input unlocked. Afterwards it hides
    /// everything, plays the end video only for the settings path, closes the viewports and
    /// restores the veil. Last, it returns to the main menu, or to the kick-start screen after the
    /// game's end.
    /// </summary>
    private IEnumerator CreditsCoroutine()
    {
        /////////////
        // Prepara //
        /////////////

        showingCredits = false;
        paused = false;
        completed = false;
        showingGamepadButtons = false;
        showingGamepadButtonsNextFrame = false;

        MAUSL.LockInputAndHideCursor();

        // Apaga el fondo de FMV
        MAUWorld.Instance.Veil.FadeOut(0.3f);
        MAUWorld.Instance.HideVeil(0.3f);

        // Waits a little longer than the 0.3-second fades so they finish before the next step.
        yield return new WaitForSeconds(0.4f);

        MAUWorld.Instance.Veil.FadeIn(0.3f);

        // Congela el último frame del fondo de FMV
        MAUWorld.Instance.Veil.SetLastFrameOfVideo(!WindowManager.IsShowingEndCredits ? settingsBeginVideo : endGameBeginVideo);

        // Reproduce Credits_Begin
        yield return StartCoroutine(MAUSL.ShowVideoFullScreen_Coroutine(!WindowManager.IsShowingEndCredits ? settingsBeginVideo : endGameBeginVideo, shownImmediately: true));

        MAUWorld.Instance.ShowVeil();

        ////////////////
        // Muestra FX //
        ////////////////

        FadeBorders(1, 0.5f);

        ////////////////////////
        // Muestra los créditos
        ////////////////////////

        // Construye los créditos
        yield return StartCoroutine(BuildCredits());

        // Desbloquea la interfaz
        MAUSL.UnlockInputAndShowCursor();

        // Empieza el scroll
        showingCredits = true;

        // Enables the click target only now, so OnPointerDown cannot pause while the credits are
        // still being built.
        raycastTarget.SetActive(true);

        float elapsedTime = 0.0f;
        Vector2 init = new Vector2(0.0f, 1.0f);
        Vector2 end = Vector2.zero;

        // While paused the loop only yields, so elapsedTime and the scroll hold still. The
        // vertical position moves linearly from 1 (top) to 0 (bottom). For example, with time =
        // 60, after 30 unpaused seconds the position is 0.5. Time is added after the yield, so the
        // first frame shows the top.
        while (elapsedTime <= time)
        {
            if (paused)
            {
                yield return null;
            }
            else
            {
                scroll.normalizedPosition = Vector2.Lerp(init, end, elapsedTime / time);

                yield return null;

                elapsedTime += Time.deltaTime;
            }
        }

        // Once scrolling ends, the click target, the hints and the borders go away, and input
        // stays locked until the closing sequence is done.
        raycastTarget.SetActive(false);

        MAUFloatingTextManager.Instance.HideAll(0.05f);

        FadeBorders(0, 0.5f);

        showingCredits = false;
        MAUSL.LockInputAndHideCursor();

        // Apaga el fondo de FMV
        MAUWorld.Instance.Veil.FadeOut(0.3f);

        /////////////////////////////
        // Reproduce Credits_End y //
        // apaga lo que quede      //
        /////////////////////////////

        if (!WindowManager.IsShowingEndCredits)
        {
            yield return StartCoroutine(MAUSL.ShowVideoFullScreen_Coroutine(!WindowManager.IsShowingEndCredits ? settingsEndVideo : endGameEndVideo, shownImmediately: true));
        }

        // Cierra lo que quede
        yield return StartCoroutine(MAUSL.CloseAllViewports_Coroutine());

        ///////////////////////////////
        // Vuelve al estado inicial  //
        ///////////////////////////////

        MAUWorld.Instance.ShowVeil();
        MAUWorld.Instance.Veil.FadeIn(0.3f);

        yield return new WaitForSeconds(0.4f);

        MAUSL.UnlockInputAndShowCursor();
        // The handle is cleared and completed is set before navigating away. If that navigation
        // hides this window, HideEnds will not stop this coroutine and will report the credits as
        // completed.
        creditsCoroutine = null;
        completed = true;

        if (!WindowManager.IsShowingEndCredits)
        {
            MAUWorld.Instance.UIController.MenuWindowManager.Show(MAUMenuWindowManager.Window.Main);
        }
        else
        {
            MAUWorld.Instance.GoToKickStart();
        }
    }

    #endregion

    /// <summary>
    /// Tweens the alpha of every border image to the same value over aniTime seconds. A time of 0
    /// applies it at once.
    /// </summary>
    public void FadeBorders(float alpha, float aniTime = 0.5f)
    {
        for (int i = 0; i < borderFades.Length; i++)
        {
            TweenAlphaUI.Begin(borderFades[i].gameObject, aniTime, alpha);
        }
    }

    private void Pause()
    {
        // Si no se están mostrando los créditos se ignora la pausa

        if (!showingCredits)
        {
            return;
        }

        // Toggles the pause. When pausing, the pause graphic appears white at 0.64 scale and over
        // 2 seconds fades out while growing to full size. The close button is shown, and the back
        // button only on the settings path. When resuming, the graphic fades out over 0.2 seconds
        // and both buttons are hidden.
        paused = !paused;

        Image pauseImage = MAUWorld.Instance.UIController.m_pauseGraph;

        if (!paused)
        {
            TweenAlphaUI.Begin(pauseImage.gameObject, 0.2f, 0);
            WindowManager.HideButtonClose();
            WindowManager.HideButtonBack();
        }
        else
        {
            pauseImage.color = Color.white;
            pauseImage.rectTransform.localScale = Vector3.one * 0.64f;
            TweenAlphaUI.Begin(pauseImage.gameObject, 2, 0);
            TweenScale.Begin(pauseImage.gameObject, 2, Vector3.one);
            WindowManager.ShowButtonClose();
            if (!WindowManager.IsShowingEndCredits)
                WindowManager.ShowButtonBack();
        }

        if (MAUWorld.Instance.InputMode == MAUInputMode.GamePad)
        {
            // Refreshes the gamepad hints so the right label switches between Pause and Resume.
            ShowGamepadControls();
        }
    }

    /// <summary>
    /// Runs only in gamepad mode while the credits scroll. It promotes the pending hint flag, shows
    /// the hints again with animation on any key press, and hides them once the countdown falls
    /// below zero.
    /// </summary>
    private void Update()
    {
        if (MAUWorld.Instance.InputMode == MAUInputMode.GamePad && showingCredits)
        {
            if (showingGamepadButtonsNextFrame)
            {
                showingGamepadButtonsNextFrame = false;
                showingGamepadButtons = true;
            }

            if (Input.anyKeyDown)
            {
                hideGamepadButtonsElapsedTime = hideGamepadButtonsTime;
                if (!showingGamepadButtons && !showingGamepadButtonsNextFrame)
                {
                    ShowGamepadControls(true);
                }
            }

            if (showingGamepadButtons && !paused)
            {
                hideGamepadButtonsElapsedTime -= Time.deltaTime;
                if (hideGamepadButtonsElapsedTime < 0.0f)
                {
                    HideGamepadControls(true);
                }
            }
        }
    }

    #region Text pool

    /// <summary>
    /// Reuses a free text when the stack has one, or else creates a new one and records it in
    /// existingTexts. Either way the text is reactivated.
    /// </summary>
    private Text GetText()
    {
        Text text;

        if (availableTexts.Count > 0)
        {
            text = availableTexts.Pop();
        }
        else
        {
            text = CreateText();
            existingTexts.Add(text);
        }

        text.gameObject.SetActive(true);

        return text;
    }

    private void ReturnText(Text text)
    {
        // The Contains check keeps a text from going onto the free stack twice. A text pushed
        // twice could be handed out twice.
        if (!availableTexts.Contains(text))
        {
            availableTexts.Push(text);
        }
        text.gameObject.SetActive(false);
    }

    /// <summary>
    /// Clears the free stack first and then pushes every existing text once, so afterwards every
    /// text is free and inactive.
    /// </summary>
    private void ReturnAllTexts()
    {
        availableTexts.Clear();

        foreach (Text text in existingTexts)
        {
            ReturnText(text);
        }
    }

    /// <summary>
    /// Tweens every text's gradient to clear over aniTime, and yields after every 10 texts to
    /// spread the work across frames. It then waits only on the two tweens of the last text, which
    /// were started last.
    /// </summary>
    public IEnumerator FadeAllTexts(float aniTime = 1.0f)
    {
        Tweener t1 = null;
        Tweener t2 = null;

        int current = 0;
        int yieldEachElements = 10;

        foreach (Text text in existingTexts)
        {
            t1 = TweenStartColorUIGradient.Begin(text.gameObject, aniTime, Color.clear);
            t2 = TweenEndColorUIGradient.Begin(text.gameObject, aniTime, Color.clear);

            current++;

            if (current % yieldEachElements == 0)
            {
                yield return null;
            }
        }

        while (t1 != null && t1.enabled || t2 != null && t2.enabled)
        {
            yield return null;
        }
    }

    #endregion

    #region Image pool

    /// <summary>
    /// Loads the sprite from Resources under UI/CreditsLogos/ and sizes the image to the sprite's
    /// native pixel size, keeping its aspect ratio. BuildCredits and BuildSection read that size to
    /// advance yPos.
    /// </summary>
    private Image GetImage(string logoName)
    {
        Image image;

        if (availableImages.Count > 0)
        {
            image = availableImages.Pop();
        }
        else
        {
            image = CreateImage();
            existingImages.Add(image);
        }

        image.sprite = Resources.Load<Sprite>("UI/CreditsLogos/" + logoName);
        image.gameObject.SetActive(true);
        image.color = Color.white;
        image.SetNativeSize();

        return image;
    }

    private void ReturnImage(Image image)
    {
        if (!availableImages.Contains(image))
        {
            availableImages.Push(image);
        }
        image.gameObject.SetActive(false);
    }

    private void ReturnAllImages()
    {
        availableImages.Clear();

        foreach (Image image in existingImages)
        {
            ReturnImage(image);
        }
    }

    /// <summary>
    /// Starts an alpha fade on one logo per frame.
    /// </summary>
    public IEnumerator FadeAllImages(float aniTime = 1.0f)
    {
        foreach (Image image in existingImages)
        {
            TweenAlphaUI.Begin(image.gameObject, aniTime, 0);
            yield return null;
        }
    }

    #endregion

    /// <summary>
    /// Counts lines as newlines plus one. For example, "a\nb" gives 2 and an empty string gives 1.
    /// </summary>
    private int GetLines(string str)
    {
        int lines = 1;
        for (int i = 0; i < str.Length; i++)
        {
            if (str[i] == '\n')
            {
                lines++;
            }
        }
        return lines;
    }

}
