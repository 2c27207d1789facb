/*
 * Shows a live readout of screen and world sizes on the SpriteText attached to the same object,
 * and ActivateText turns on a linked text field.
 */
using UnityEngine;

public class MobileDebug : MonoBehaviour
{
    public UITextField textField;
    private SpriteText text;
    private float width;
    private float height;

    private void OnDestroy()
    {
        textField = null;
        text = null;
    }

    void Start()
    {
        // Update does nothing while this is null, so the object needs a SpriteText component for
        // any readout to appear.
        text = this.gameObject.GetComponent<SpriteText>();

		// Scales a 1280-wide layout to the current screen height; a 1080-pixel-tall screen gives
		// 1280*(1080/768) = 1800, while height stays at 768.
		width = 1280.0f*(Screen.height/768.0f);
		height = 768.0f;
    }

    public void Update()
    {
        if (text != null)
        {
			// Converts the top-right screen corner to world space; the display below doubles each
			// coordinate.
			Vector3 worldCorner = Camera.mainCamera.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0.0f));
            text.Text = "World Resolution: 1280 x 768" +
			                        "\nMy Screen Resolution: " + width + " x " + height +
			                        "\nUpdate Screen Resolution: " + Screen.width + " x " + Screen.height + 
                                    "\n\tScreen.currentResolution: " + Screen.currentResolution.width + " x " + Screen.currentResolution.height +
			                        "\nScreen to World Point: " + worldCorner.x*2 + " x " + worldCorner.y*2;
        }
    }

    public void ActivateText()
    {
        textField.gameObject.SetActiveRecursively(true);
    }
}
