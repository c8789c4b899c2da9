/*
 * Sets the main camera's aspect ratio and the screen orientation once on wake, from the mode
 * chosen in the inspector. Horizontal modes use landscape-left and vertical modes use portrait.
 */
using UnityEngine;

public class CameraUtility : MonoBehaviour {
	public enum ScreenMode{
		HORIZONTAL_16_9,
		VERTICAL_16_9,
		HORIZONTAL_16_10,
		VERTICAL_16_10,
		HORIZONTAL_4_3,
		VERTICAL_4_3,
		HORIZONTAL_800_480,
		VERTICAL_800_480
	}
	public ScreenMode screenMode;
	void Awake ()
	{
		switch (screenMode) {
		case ScreenMode.HORIZONTAL_16_10:
			// 16:10 gives 1.6, and its portrait inverse 10/16 gives 0.625.
			Camera.main.aspect = 1.6f;
			Screen.orientation = ScreenOrientation.LandscapeLeft;
			break;
		case ScreenMode.VERTICAL_16_10:
			Camera.main.aspect = 0.625f;
			Screen.orientation = ScreenOrientation.Portrait;
			break;
		case ScreenMode.HORIZONTAL_16_9:
			Camera.main.aspect = 16.0f / 9.0f;
			Screen.orientation = ScreenOrientation.LandscapeLeft;
			break;
		case ScreenMode.VERTICAL_16_9:
			Camera.main.aspect = 9.0f / 16.0f;
			Screen.orientation = ScreenOrientation.Portrait;
			break;
		case ScreenMode.HORIZONTAL_4_3:
			Camera.main.aspect = 1.3333334f;
			Screen.orientation = ScreenOrientation.LandscapeLeft;
			break;
		case ScreenMode.VERTICAL_4_3:
			Camera.main.aspect = 0.75f;
			Screen.orientation = ScreenOrientation.Portrait;
			break;
		case ScreenMode.HORIZONTAL_800_480:
			// 800 by 480 gives 800/480 ≈ 1.667, and the vertical case uses the inverse, 0.6.
			Camera.main.aspect = 1.6666666f;
			Screen.orientation = ScreenOrientation.LandscapeLeft;
			break;
		case ScreenMode.VERTICAL_800_480:
			Camera.main.aspect = 0.6f;
			Screen.orientation = ScreenOrientation.Portrait;
			break;
		// All eight enum values have a case, so this is reached only for an out-of-range value,
		// and the camera and orientation stay unchanged.
		default:
			break;
		}
	}
}
