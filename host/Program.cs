/*
 * Runs the game without a screen, driven by text commands. Boot sets up the culture and the
 * scenes, then runs one zero-length frame so that the first scene gets built. Main passes each
 * input line to Command and prints what it returns. Commands change the shared static input state,
 * then advance the engine in fixed 1/30-second frames.
 */
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Program {

	const float frame = 1f / 30;

	public static void Main () {
		Boot();
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null)
			Console.Write(Command(line));
	}

	public static void Boot () {
		// Makes float.Parse in Command and number formatting in Show use '.' on every machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		// LoadLevel only marks scene 0 as pending, and the frame's last step builds it, so its
		// scripts get Start on the next frame.
		Application.LoadLevel(0);
		Engine.Frame(0);
	}

	public static string Command (string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return "";
		switch (words[0]) {
		case "wait":
			// Seconds are rounded to whole frames: wait 0.5 gives 0.5 / (1/30) = 15 frames.
			Frames((int)Math.Round(float.Parse(words[1]) / frame));
			return "";
		case "tap":
			Vector2 position = new Vector2(float.Parse(words[1]), float.Parse(words[2]));
			// Began and Ended each last exactly one frame, and the list is emptied after that so
			// later frames see no touch.
			Input.touches = new Touch[] { new Touch { phase = TouchPhase.Began, position = position } };
			Frames(1);
			Input.touches = new Touch[] { new Touch { phase = TouchPhase.Ended, position = position } };
			Frames(1);
			Input.touches = new Touch[0];
			return "";
		case "back":
			// Escape reads as down for one frame and as up for the next.
			Input.escapeDown = true;
			Frames(1);
			Input.escapeDown = false;
			Input.escapeUp = true;
			Frames(1);
			Input.escapeUp = false;
			return "";
		case "focus":
			Engine.Send("OnApplicationFocus", false);
			Frames(1);
			return "";
		case "show":
			return Show();
		}
		return "unknown command: " + line + "\n";
	}

	static void Frames (int count) {
		for (int i = 0; i < count && !Application.quit; i++)
			Engine.Frame(frame);
	}

	static string Show () {
		StringBuilder screen = new StringBuilder();
		screen.AppendLine("scene " + Application.loadedLevelName + " timeScale " + Time.timeScale);
		foreach (GameObject obj in Engine.objects) {
			string name = obj.name + ": ";
			Vector3 p = obj.transform.position;
			if (obj.GetComponent<Camera>() != null)
				screen.AppendLine("camera " + name + N(p.x) + " " + N(p.y));
			GUITexture gui = obj.guiTexture;
			// Lists only GUI textures anchored inside the 0..1 viewport square, so parts parked
			// off-screen are left out.
			if (gui != null && gui.enabled && p.x >= 0 && p.x <= 1 && p.y >= 0 && p.y <= 1) {
				Rect r = gui.GetScreenRect();
				screen.AppendLine("gui " + name + N(r.x) + " " + N(r.y) + " " + N(r.width) + " " + N(r.height) + (gui.texture == null ? "" : " " + gui.texture.name));
			}
			Renderer renderer = obj.renderer;
			TextMesh text = obj.GetComponent<TextMesh>();
			// Text with no renderer is always listed; text with a renderer is listed only while
			// that renderer is enabled.
			if (text != null && !string.IsNullOrEmpty(text.text) && (renderer == null || renderer.enabled))
				screen.AppendLine("text " + name + text.text + " " + text.color);
			if (renderer != null && renderer.enabled) {
				SpriteRenderer sprite = renderer as SpriteRenderer;
				screen.AppendLine("renderer " + name + N(p.x) + " " + N(p.y) + (sprite == null ? "" : " " + sprite.sprite.name));
			}
			Animator animator = obj.GetComponent<Animator>();
			if (animator != null)
				foreach (string state in animator.trueBools)
					screen.AppendLine("animator " + name + state);
			if (obj.audio != null && obj.audio.isPlaying)
				screen.AppendLine("audio " + name + "playing");
			if (obj.particleEmitter != null && obj.particleEmitter.emit)
				screen.AppendLine("particles " + name + "emit");
		}
		return screen.ToString();
	}

	static string N (float value) {
		// Shows at most three decimals and drops trailing zeros, so 0.7860 prints as 0.786 and 2
		// prints as 2.
		return value.ToString("0.###");
	}
}
