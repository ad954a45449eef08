/*
 * Checks layout and animation at start-up: the frame rate, the camera sizes, bar positions and
 * background size fitted to the screen, and the loading animation's frame cycle. RoughlyEqual
 * compares two float pairs within 1e-4 each, so Assert.Equal can check a quad's width and height
 * together.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ViewTests
{
	[Fact]
	public void ScreenAdjustSetFrontAndFpsFitTheScreen()
	{
		var game = new Game();
		Assert.Equal(60, Application.targetFrameRate);
		// Every adjusted camera, including GUICamera1 at index 1, gets orthographic size 5 / 0.75
		// ≈ 6.667. The bars sit 0.5 inside its top and bottom edges.
		Assert.All(game.Controller.ScoreStatus.CameraInArrayForScreenAdjust, c => Assert.Equal(5 / 0.75f, c.orthographicSize, 4));
		Assert.Same(GameObject.Find("GUICamera1").GetComponent<Camera>(), game.Controller.ScoreStatus.CameraInArrayForScreenAdjust[1]);
		Assert.Equal(5 / 0.75f - 0.5f, GameObject.Find("TopBar").transform.localPosition.y, 4);
		Assert.Equal(-5 / 0.75f + 0.5f, GameObject.Find("BottomBar").transform.localPosition.y, 4);
		Transform quad = GameObject.Find("Background").transform;
		// The background at depth 5.3 fills a 60° vertical view. Its height is 2 × 5.3 × tan 30° ≈
		// 6.12, and its width is that height times 1080/1920, about 3.44.
		float height = 2 * 5.3f * Mathf.Tan(30 * Mathf.Deg2Rad);
		Assert.Equal(5.3f, quad.position.z, 4);
		Assert.Equal((1080f / 1920 * height, height), (quad.localScale.x, quad.localScale.y), new RoughlyEqual());
	}

	class RoughlyEqual : System.Collections.Generic.IEqualityComparer<(float, float)>
	{
		public bool Equals((float, float) a, (float, float) b) => System.Math.Abs(a.Item1 - b.Item1) < 1e-4 && System.Math.Abs(a.Item2 - b.Item2) < 1e-4;
		/// <summary>
		/// The constant hash gives every pair the same hash, so Equals alone decides.
		/// </summary>
		public int GetHashCode((float, float) a) => 0;
	}

	[Fact]
	public void FrameAnimationCyclesItsTexturesUntilPausedOrDestroyed()
	{
		var game = new Game();
		var texture = GameObject.Find("LoadingScreen").transform.Find("LoadingAnimation").GetComponent<GUITexture>();
		// Each 0.1-second wait shows the next of four frames, wrapping from loading_3 to
		// loading_0.
		var seen = Enumerable.Range(0, 5).Select(_ => { game.Host.Wait(0.1f); return texture.texture.name; }).ToArray();
		Assert.Equal(new[] { "loading_0", "loading_1", "loading_2", "loading_3", "loading_0" }, seen);

		// OnPause holds the frame through 0.2 seconds, and OnResume moves it on again.
		texture.SendMessage("OnPause");
		game.Host.Wait(0.2f);
		Assert.Equal("loading_0", texture.texture.name);
		texture.SendMessage("OnResume");
		game.Host.Wait(0.1f);
		Assert.Equal("loading_1", texture.texture.name);

		Assert.NotNull(GameObject.Find("FrameAnimation"));
		// The FrameAnimation object is gone once the main screen shows.
		game.Run("wait 1");
		Assert.Equal("MainScreen", game.MainScreen);
		Assert.Null(GameObject.Find("FrameAnimation"));
	}
}
