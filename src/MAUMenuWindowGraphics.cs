/*
 * Lets the player pick a graphics quality. Show reads the saved quality, then focuses and
 * highlights the matching button. Clicks only record the choice. Hide compares the choice with the
 * saved value, and if they differ it saves the new value and shows a restart message, keeping
 * input locked until the message is dismissed.
 */
using UnityEngine;

public class MAUMenuWindowGraphics : MAUMenuWindow
{
    public MAUMenuButtonGroup buttonGroup;

    private MAUGraphicQuality selectedGraphicQuality;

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

        selectedGraphicQuality = MAUSavedGamesManager.Instance.config.GetGraphicQuality();
        // The focus index is the enum's integer value, so the order of the focusable elements must
        // match the order of MAUGraphicQuality.
        focusableElements.FocusElement((int)selectedGraphicQuality);

        if (buttonGroup != null)
        {
            // Button names are the quality name plus "Button". For example, High selects
            // "HighButton".
            buttonGroup.SetSelected(selectedGraphicQuality.ToString() + "Button");
        }
    }

    public override void Hide()
    {
        base.Hide();

        if (selectedGraphicQuality != MAUSavedGamesManager.Instance.config.GetGraphicQuality())
        {
            WindowManager.LockInput();
            MAUFloatingTextManager.Instance.HideAll(0.05f);

            MAUSavedGamesManager.Instance.config.graphicQuality = selectedGraphicQuality.ToString();
            MAUSavedGamesManager.Instance.SaveConfig();
            MAUInfoMsg.ShowMessage("ChangesRestart_PC", MAUDialogCanvasInfo.InfoType.NORMAL, WindowManager.UnlockInput, null);
        }
    }

    public void OnQualityClicked(string quality)
    {
        switch (quality)
        {
            case "Medium":
                selectedGraphicQuality = MAUGraphicQuality.Medium;
                break;
            case "High":
                selectedGraphicQuality = MAUGraphicQuality.High;
                break;
            case "VeryHigh":
                selectedGraphicQuality = MAUGraphicQuality.VeryHigh;
                break;
            default:
                // An unrecognised quality is logged and the previous selection is kept.
                Debug.LogError($"[MAUMenuWindowGraphics] Calidad no reconocida: {quality}");
                break;
        }
    }
}
