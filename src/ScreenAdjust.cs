/*
 * Adapts a layout built for a 0.75 width-to-height ratio to the current screen on start. The
 * multiplier is the current ratio divided by 0.75. Cameras and objects are divided by it, and
 * anchored groups are moved so they keep their distance from the top or bottom edge. A 1080×1920
 * screen gives 0.5625 / 0.75 = 0.75, so an orthographic size of 5 becomes about 6.67.
 */
using UnityEngine;

public class ScreenAdjust : MonoBehaviour
{
	public Camera[] _CameraArray;
	public GameObject[] _GameObjectArrayUp;
	public GameObject[] _GameObjectArrayCenter;
	public GameObject[] _GameObjectArrayDown;
	public GameObject[] _GameObjectScaleCenter;
	public GameObject[] _GameObjectScaleYAndSetTile;
	
	 float RefYUpperBoundary = 7f;
	 float RefYLowerBoundary = 7f;
	
	/// <summary>
	/// Do not change this value!
	/// </summary>
	 float mfOriginalScreenRatio = 0.75f; //Screen width/screen Height
	
	 float mfMultiplier = 1f;	

	// Use this for initialization
	void Start()
	{
		_CameraArray = GameController.instance.ScoreStatus.CameraInArrayForScreenAdjust;
		// The array comes from the GameController, so slot 1 is overwritten with this object's
		// camera and the array needs at least two entries.
		_CameraArray[1] = GetComponent<Camera>();
		
		// The boundary is read before the camera loop divides the sizes, so it holds the
		// pre-adjust size even if the main camera is in the array.
		RefYUpperBoundary = Camera.main.orthographicSize;
		RefYLowerBoundary = -1f * RefYUpperBoundary;
		
		float fScreenRatio = (float)Screen.width / Screen.height;
		mfMultiplier = fScreenRatio / mfOriginalScreenRatio;
		
		for (int i = 0; i < _CameraArray.Length; i++) {
			_CameraArray[i].orthographicSize /= mfMultiplier;
		}
		
		for (int i = 0; i < _GameObjectArrayUp.Length; i++) {
			Vector3 vec = _GameObjectArrayUp[i].transform.localPosition;
			// Keeps the distance from the top: with a boundary of 5, y = 4 and a multiplier of
			// 0.75, the new y is 6.67 − 1 = 5.67.
			float offset = RefYUpperBoundary - vec.y;
			float refCorrection = RefYUpperBoundary / mfMultiplier;
			vec.y = refCorrection - offset;
			_GameObjectArrayUp[i].transform.localPosition = vec;
		}
		
		for (int i = 0; i < _GameObjectArrayDown.Length; i++) {
			Vector3 vec = _GameObjectArrayDown[i].transform.localPosition;	
			// Mirror of the top case: y = −4 becomes −6.67 + 1 = −5.67.
			float offset = vec.y - RefYLowerBoundary;
			float refCorrection = RefYLowerBoundary / mfMultiplier;
			vec.y = refCorrection + offset;
			_GameObjectArrayDown[i].transform.localPosition = vec;
		}
		
		for (int i = 0; i < _GameObjectArrayCenter.Length; i++) {
			Vector3 vec = _GameObjectArrayCenter[i].transform.localPosition;
			vec.y /= mfMultiplier;
			_GameObjectArrayCenter[i].transform.localPosition = vec;
		}
		
		for (int i = 0; i < _GameObjectScaleCenter.Length; i++) {
			_GameObjectScaleCenter[i].transform.localScale /= mfMultiplier;
		}
		
		for (int i = 0; i < _GameObjectScaleYAndSetTile.Length; i++) {
			Vector3 vec = _GameObjectScaleYAndSetTile[i].transform.localScale;
			vec.y /= mfMultiplier;
			_GameObjectScaleYAndSetTile[i].transform.localScale = vec;
						
			// Tiling on y is divided along with the y scale, so the texture repeats more often
			// instead of stretching.
			Vector2 tileScale = _GameObjectScaleYAndSetTile[i].GetComponent<Renderer>().material.mainTextureScale;
			tileScale.y /= mfMultiplier;
			_GameObjectScaleYAndSetTile[i].GetComponent<Renderer>().material.mainTextureScale = tileScale;
		}
	}
}
