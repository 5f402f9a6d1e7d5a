/*
 * Positions, shows and hides the Image that forms a balloon's peak. Show sets its horizontal
 * anchored position from the balloon width, keeps its vertical position, then enables the image.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class CALVETIABalloonPeak : MonoBehaviour
{
    public BallonPeakPosition position;
    private Image image;
	// Use this for initialization
	void Awake ()
    {
        // Cached in Awake, so Show and Hide work right after the object is created.
        image = GetComponent<Image>();
	}

    public void Show(float balloonWidth, float offsetPercent)
    {
        if (position == BallonPeakPosition.TopLeft || position == BallonPeakPosition.BottomLeft)
        {
            // Left-side peaks move right by a fraction of the width: width 200 and offset 0.1 give
            // x = 20.
            image.rectTransform.anchoredPosition = new Vector2(balloonWidth * offsetPercent, image.rectTransform.anchoredPosition.y);
        }
        else if (position == BallonPeakPosition.TopRight || position == BallonPeakPosition.BottomRight)
        {
            // Right-side peaks move the same distance leftward, giving x = -20 for the same
            // inputs.
            image.rectTransform.anchoredPosition = new Vector2(balloonWidth * offsetPercent * -1, image.rectTransform.anchoredPosition.y);
        }

        // Any other position value keeps the current x and only enables the image.
        image.enabled = true;
    }

    public void Hide()
    {
        // Logs an error rather than throwing when no Image was cached.
        if (image != null)
        {
            image.enabled = false;
        }
        else
        {
            Debug.LogError("[CALVETIABalloonPeak] ERROR! Image doesn't exist!");
        }
    }
}
