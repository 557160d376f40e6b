using UnityEngine;

/// <summary>
/// Pressing A saves the screen under Screenshot/ with Name; repeated presses overwrite the same
/// file.
/// </summary>
public class ScreenshotScript : MonoBehaviour
{
	public string Name = "Screenshot";

// Use this for initialization
void Start ()
{
}

// Update is called once per frame
void Update ()
{
if (Input.GetKeyDown (KeyCode.A)) {
		string path = "Screenshot/" + Name + ".png";
		Application.CaptureScreenshot (path);
	}

}
}
