using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as a new process would (the game's statics at their defaults, no saved settings)
/// through the example's startup, and drives it with the example's typed commands.
/// </summary>
public abstract class GameTest
{
	readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		foreach (Type t in typeof(Horse_Run).Assembly.GetTypes())
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		PlayerPrefs.DeleteAll();
		Console.SetOut(output);
		Game.Start();
		Host.RunFrames(1);
	}

	protected static void Do(params string[] commands)
	{
		foreach (string c in commands) Game.Run(c);
	}

	/// <summary>What the game printed since the last call.</summary>
	protected string Printed()
	{
		string s = output.ToString();
		output.GetStringBuilder().Clear();
		return s;
	}

	protected static int Count(string text, string part) { return text.Split(part).Length - 1; }

	protected static string Screen() { return Host.Describe(); }

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static Transform Horse { get { return Find("Horse").transform; } }

	protected const string Play = "click 500 167", Jump = "hold 929 115", Pause = "click 988 660";

	/// <summary>Unlocks the level as a finished earlier level would, picks it in the gallery, starts
	/// it and presses Play.</summary>
	protected void Race(int level)
	{
		if (level > 1) PlayerPrefs.SetInt("car_" + (level - 1), 1);
		for (int i = 1; i < level; i++) Do("click 850 430");
		Do("click 620 160", "frames 1", Play);
	}

	protected static float Distance(Vector3 a, Vector3 b)
	{
		return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.z - b.z) * (a.z - b.z));
	}

	/// <summary>Rides on until the horse would reach the target's box in that many seconds.</summary>
	protected static void RideTo(GameObject target, float seconds)
	{
		for (int i = 0; i < 5000; i++)
		{
			Vector3 before = Horse.position;
			Host.RunFrames(1);
			float speed = Distance(before, Horse.position) / 0.02f;
			if (speed == 0 || Distance(target.transform.position, Horse.position) <= 1.5f + speed * seconds) return;
		}
	}

	/// <summary>Holds the jump button from that many seconds before the hurdle until the horse lands:
	/// 0.6 clears it, 0.41 touches the rail on the way up.</summary>
	protected static void JumpAt(GameObject hurdle, float seconds)
	{
		RideTo(hurdle, seconds);
		Do(Jump, "frames 70", "release");
	}

	/// <summary>Jumps every hurdle of the level, the first from that many seconds before it and the
	/// others cleanly, and rides into the finish.</summary>
	protected void Finish(int level, float firstJump = 0.6f)
	{
		for (int j = 1; j <= Scenes.HurdleCounts[level - 1]; j++) JumpAt(Find("Level" + level + "Hurdle" + j), j == 1 ? firstJump : 0.6f);
		RideTo(Find("Level" + level + "CompleteTrigger"), 0.5f);
		Do("frames 2");
	}
}
