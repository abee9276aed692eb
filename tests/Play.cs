/*
 * Shared base for the scene tests, giving each test a fresh game and helpers that send commands
 * and read values from the text dump. The constructor points preferences at a new temp file, puts
 * every mutable static back to its first-seen value and boots the program.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play {

	static Dictionary<FieldInfo, object> statics;
	protected string prefs = Path.GetTempFileName();

	public Play () {
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		// Snapshots are taken once, on the first construction, and reused by every later test.
		if (statics == null) {
			statics = new Dictionary<FieldInfo, object>();
			foreach (Type type in typeof(Player).Assembly.GetTypes().Concat(typeof(Engine).Assembly.GetTypes()))
				foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!field.IsLiteral && !field.IsInitOnly && !type.IsGenericTypeDefinition)
						statics[field] = field.GetValue(null);
		}
		foreach (KeyValuePair<FieldInfo, object> start in statics) {
			// A snapshot holds the list object itself, so restoring the reference alone would keep
			// items added by earlier tests.
			if (start.Value is IList && !((IList)start.Value).IsFixedSize)
				((IList)start.Value).Clear();
			start.Key.SetValue(null, start.Value);
		}
		Program.Boot();
	}

	protected string Do (params string[] commands) {
		string output = "";
		foreach (string command in commands)
			output += Program.Command(command);
		return output;
	}

	protected string Show () {
		return Do("show");
	}

	protected void Race (int mode) {
		// Waits out the boot, opens the mode screen, taps the mode whose y is given (248 or 528),
		// taps to start and waits 4.1 s for the countdown.
		Do("wait 5.5", "tap 377 24", "tap 240 " + mode, "tap 100 100", "wait 4.1");
	}

	protected string Until (Func<string, bool> seen, float seconds) {
		// Polls every 0.03 s, seconds * 30 times; 5 s gives 150 polls, or 4.5 s of game time.
		for (int i = 0; i < seconds * 30; i++) {
			string screen = Do("wait 0.03", "show");
			if (seen(screen))
				return screen;
		}
		throw new Exception("not seen in " + seconds + " s:\n" + Show());
	}

	protected static string Line (string screen, string start) {
		// First throws if no line starts with the prefix.
		return screen.Split('\n').First(line => line.StartsWith(start));
	}

	protected static float Number (string screen, string start, int index = 0) {
		string line = Line(screen, start);
		// Splits what follows ": " on spaces; for "renderer Player: -0.75 5" index 1 gives 5.
		return float.Parse(line.Substring(line.IndexOf(": ") + 2).Split(' ')[index]);
	}
}
