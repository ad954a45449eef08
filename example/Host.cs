// The host's part: starts the engine stand-in on the scene of Scene.cs, runs frames, turns the
// player's commands into touches, keys and the platform's back button, and tells what the screen
// shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// Drives the game scene from one-line text commands. The constructor resets the engine,
	/// installs Scene's level names and builder, loads level 0 and runs one frame. Run turns each
	/// command into simulated touches, a key press, a back-button press or idle time, runs a fixed
	/// number of 0.02-second frames after it, and returns Describe's snapshot. Describe lists the
	/// shown screens, their buttons and texts, and the scoreboards. It then appends only the log
	/// entries that arrived since its previous call, tracked by the per-log counters.
	/// </summary>
	public class Host
	{
		/// <summary>
		/// Simulated seconds per frame; Wait divides by it, so Wait(1) runs 50 frames.
		/// </summary>
		public const float FrameTime = 0.02f;
		public const string Help = "commands: tap NAME | back | key Escape | swipe X Y DX DY | throw SEGMENT (e.g. T_20, Bull'sEye_25) | wait SECONDS | help | quit";
		/// <summary>
		/// How many entries of each engine log Describe has already printed; Since moves each
		/// counter forward so every entry is printed once.
		/// </summary>
		int requestsShown, callsShown, soundsShown, urlsShown, errorsShown;

		public Host()
		{
			Engine.Reset();
			Application.levelNames = Scene.Levels;
			Engine.LevelBuilder = Scene.Build;
			Engine.LoadLevelNow(0);
			// One frame after loading, so the level has been updated once before the first View or
			// Describe.
			Frames(1);
		}

		public void Frames(int count)
		{
			// Stops early once a quit is requested, so no frames run after the app asks to quit.
			for (int i = 0; i < count && !Application.quitRequested; i++) Engine.Frame(FrameTime);
		}

		/// <summary>
		/// Rounds to the nearest whole frame: 0.1 s gives 5 frames, and 0.005 s gives 0 frames.
		/// </summary>
		public void Wait(float seconds) => Frames((int)Math.Round(seconds / FrameTime));

		/// <summary>Runs one command and tells what the screen shows after it.</summary>
		public string Run(string command)
		{
			// RemoveEmptyEntries drops runs of spaces, and rest rejoins the arguments with single
			// spaces, so "tap   Privacy Policy" looks up "Privacy Policy".
			string[] words = command.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			string rest = string.Join(" ", words.Skip(1));
			// An empty command falls through to the default branch and returns the help text.
			switch (words.Length == 0 ? "" : words[0])
			{
				case "help": return Help;
				case "tap":
					GUIItemButton button = FindButton(rest);
					if (button == null) return "no button " + rest + " on the screen\n" + Describe();
					// Taps the centre of the button's pixel rectangle; Scene.Button gives every
					// button its own non-overlapping rectangle.
					Vector2 at = button.GetComponent<GUITexture>().pixelInset.center;
					// Began and Ended each take a frame of their own; the five frames after them
					// let the screen react before it is described.
					Touch(TouchPhase.Began, at, Vector2.zero);
					Touch(TouchPhase.Ended, at, Vector2.zero);
					Frames(5);
					break;
				// The argument is the name of the object that Scene.Build creates with the
				// ExternalInterfaceHandler component.
				case "back": NativePlatform.PressBack("ExternalInterfaceHandler"); Frames(5); break;
				// The rest of the line must match a KeyCode member name exactly, as in "key
				// Escape".
				case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest)); Frames(5); break;
				case "swipe":
					// Invariant culture makes the dot the decimal separator whatever the machine's
					// locale.
					float[] v = words.Skip(1).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
					if (v.Length != 4) return "swipe X Y DX DY";
					Swipe(v[0], v[1], v[2], v[3]);
					Frames(5);
					break;
				case "throw":
					// After a throw, Wait(1) runs 50 frames so the dart can fly and be scored
					// before the screen is described.
					if (!Throw(rest)) return "no board segment " + rest + "\n" + Describe();
					Wait(1);
					break;
				case "wait": Wait(float.Parse(rest, CultureInfo.InvariantCulture)); break;
				default: return Help;
			}
			return Describe();
		}

		static GUIItemButton FindButton(string name)
		{
			// Only enabled buttons with a GUITexture qualify, since the tap position comes from
			// the texture's rectangle; names are trimmed before comparing.
			var buttons = UnityEngine.Object.FindObjectsOfType<GUIItemButton>().Where(b => b.enabled && b.name.Trim() == name && b.GetComponent<GUITexture>() != null).ToList();
			// When several screens hold a button with the same name, such as HomeButton, the one
			// whose screen manager accepts input wins. Otherwise the first match is used, and null
			// means there is none.
			return buttons.FirstOrDefault(b => b.GetManager()?._screenManager?.IsInputEnabled() == true) ?? buttons.FirstOrDefault();
		}

		void Touch(TouchPhase phase, Vector2 position, Vector2 delta)
		{
			// Each phase is seen for exactly one frame; clearing afterwards means the following
			// frames see no touch.
			Input.SetTouch(phase, position, delta);
			Frames(1);
			Input.ClearTouch();
		}

		public void Swipe(float x, float y, float dx, float dy)
		{
			// Three frames: press at the start, move carrying the delta, and release at the end
			// point.
			Touch(TouchPhase.Began, new Vector2(x, y), Vector2.zero);
			Touch(TouchPhase.Moved, new Vector2(x + dx, y + dy), new Vector2(dx, dy));
			Touch(TouchPhase.Ended, new Vector2(x + dx, y + dy), Vector2.zero);
		}

		/// <summary>A swipe up that ends on the point that aims at the segment.</summary>
		public bool Throw(string segment)
		{
			// The name must belong to an object tagged "Board", which only Scene.Segment sets.
			GameObject target = GameObject.Find(segment);
			if (target == null || target.tag != "Board") return false;
			// Child 0 is the AimPoint that Segment creates as the segment's only child.
			Vector3 aim = target.transform.GetChild(0).position;
			var positions = GameController.instance.DartPostionsClass;
			Camera cam = Camera.main;
			Vector3 eye = cam.transform.position;
			// x and y are the aim point's offset from the camera, with y lowered by
			// YDiffForTarget; d is the distance the target point keeps from the eye.
			float x = aim.x - eye.x, y = aim.y - positions.YDiffForTarget - eye.y, d = positions.DistanceToMaintianForTarget;
			// Picks the point at distance d from the eye in that direction. With the eye at the
			// origin, an aim at y 1.3 and Scene's values (0.5, 10), y becomes 0.8 and z is
			// sqrt(100 − 0.64) ≈ 9.97.
			Vector3 screen = cam.WorldToScreenPoint(eye + new Vector3(x, y, (float)Math.Sqrt(d * d - x * x - y * y)));
			// Starts 100 pixels below the projected point and moves straight up, so the swipe ends
			// on it.
			Swipe(screen.x, screen.y - 100, 0, 100);
			return true;
		}

		/// <summary>The screen sizes and what ScreenAdjust, SetFront and FPS set at the start.</summary>
		public string View()
		{
			// Reads values that ScreenAdjust, SetFront and FPS set at start-up, from objects
			// Scene.Build creates under these names.
			var cameras = GameController.instance.ScoreStatus.CameraInArrayForScreenAdjust;
			Transform quad = GameObject.Find("Background").transform;
			return $"screen {Screen.width}x{Screen.height}, frame rate {Application.targetFrameRate}, GUI cameras' size {string.Join(" ", cameras.Select(c => c.orthographicSize.ToString("F2")))}, " +
				$"TopBar y {GameObject.Find("TopBar").transform.localPosition.y:F2}, BottomBar y {GameObject.Find("BottomBar").transform.localPosition.y:F2}, " +
				$"background quad at {quad.position} scale {quad.localScale}";
		}

		public string Describe()
		{
			var s = new StringBuilder();
			var game = GameController.instance;
			// Coins come from the "DartsCoins" player preference; the level name is looked up in
			// Scene.Levels by the loaded index.
			s.AppendLine($"level {Application.loadedLevel} ({Scene.Levels[Application.loadedLevel]}), {Time.time:F2} s{(Time.timeScale == 0 ? " (time stopped)" : "")}, coins {PlayerPrefs.GetInt("DartsCoins")}, music {(game._soundPlayer.BGMUSICOBJ.isPlaying ? "on" : "off")}");
			// Only managers that currently show a screen are listed; "(no input)" marks ones whose
			// input is off.
			foreach (var manager in UnityEngine.Object.FindObjectsOfType<ScreenManager>().Where(m => m._CurrentScreen != null))
			{
				GameObject screen = manager._CurrentScreen;
				s.Append($"  {manager.name}: {screen.name}{(manager.IsInputEnabled() ? "" : " (no input)")}");
				// Disabled or inactive buttons are left out, so level 2's disabled Home button is
				// not listed.
				var buttons = screen.GetComponentsInChildren<GUIItemButton>().Where(b => b.enabled && b.gameObject.activeInHierarchy).Select(b => b.name).ToList();
				if (buttons.Count > 0) s.Append(" | buttons: " + string.Join(", ", buttons));
				var scroller = screen.GetComponent<ScrollAndPaging>();
				// Pages are reported 1-based; each child of the pager's content counts as one
				// page.
				if (scroller != null) s.Append($" | page {scroller._CurrentPage + 1} of {scroller._Content.childCount}");
				// Texts on pages other than the current one are skipped; a text counts as red only
				// when its colour is exactly (1, 0, 0).
				var texts = screen.GetComponentsInChildren<GUIText>().Where(t => t.enabled && t.gameObject.activeInHierarchy && OnShownPage(t.transform, scroller))
					.Select(t => $"{t.name}=\"{t.text}\"{(t.color.r == 1 && t.color.g == 0 && t.color.b == 0 ? " (red)" : "")}").ToList();
				if (texts.Count > 0) s.Append(" | texts: " + string.Join(", ", texts));
				foreach (var animation in screen.GetComponentsInChildren<GUIFrameAnimation>().Where(a => a.gameObject.activeInHierarchy))
					s.Append($" | {animation.name}: {animation.GetComponent<GUITexture>().texture?.name ?? "-"}");
				s.AppendLine();
			}
			var boardTexts = UnityEngine.Object.FindObjectsOfType<TextMesh>().Where(t => t.text != "")
				.Select(t => (t.transform.parent?.parent != null ? t.transform.parent.name + "/" : "") + t.name + "=" + t.text.Replace("\n", "")).ToList();
			if (boardTexts.Count > 0) s.AppendLine("  scoreboard: " + string.Join(", ", boardTexts));
			Since("sounds", AudioSource.played, ref soundsShown, s);
			Since("platform", NativePlatform.Requests, ref requestsShown, s);
			Since("tournament service", TournamentService.Calls, ref callsShown, s);
			Since("opened", Application.openedURLs, ref urlsShown, s);
			Since("errors", Debug.errors, ref errorsShown, s);
			if (Application.quitRequested) s.AppendLine("  the app quits");
			return s.ToString().TrimEnd();
		}

		/// <summary>
		/// Walks up from the text to the ancestor that is a direct child of the pager's content,
		/// which is a page, and keeps the text only if that page's sibling index is the current
		/// page. Without a pager, or outside its content, the text counts as shown.
		/// </summary>
		static bool OnShownPage(Transform t, ScrollAndPaging scroller)
		{
			if (scroller == null) return true;
			for (; t != null; t = t.parent)
				if (t.parent == scroller._Content) return t.GetSiblingIndex() == scroller._CurrentPage;
			return true;
		}

		/// <summary>
		/// With five entries in the list and shown at 3, prints entries 4 and 5 joined by "; " and
		/// sets shown to 5; if the list shrinks, nothing is printed and shown drops to the new
		/// count.
		/// </summary>
		static void Since(string label, List<string> list, ref int shown, StringBuilder s)
		{
			if (list.Count > shown) s.AppendLine($"  {label}: {string.Join("; ", list.Skip(shown))}");
			shown = list.Count;
		}
	}
}
