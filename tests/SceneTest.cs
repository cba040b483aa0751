using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its scene in static state: one test at a time, each from a cleared scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest {
	
	protected const float Frame = 1.0f / 60;
	
	protected SceneTest() {
		EngineHost.Clear();
	}
	
	protected static GameObject Create(string name, float width = 0.16f, float height = 0.16f) {
		GameObject obj = new GameObject(name);
		obj.AddComponent<SpriteRenderer>().sprite = new Sprite(name, new Vector2(width, height));
		return obj;
	}
	
	protected static Sprite[] Frames(string name, int count) {
		Sprite[] frames = new Sprite[count];
		for(int k = 0; k < count; ++k) {
			frames[k] = new Sprite(name + k, new Vector2(0.16f, 0.16f));
		}
		return frames;
	}
	
	protected static SpriteRenderer SpriteRendererOf(Component component) {
		return Utils.GetSpriteRenderer(component.gameObject);
	}
	
	protected static void Run(float seconds) {
		for(float t = 0; t < seconds - Frame / 2; t += Frame) {
			EngineHost.Step(Frame);
		}
	}
	
	// The frame times of the log lines that end with the message.
	protected static List<float> TimesOf(string message) {
		List<float> times = new List<float>();
		foreach(string line in EngineHost.log) {
			if(line.EndsWith(" " + message)) {
				times.Add(float.Parse(line.Substring(0, line.IndexOf(' ')), CultureInfo.InvariantCulture));
			}
		}
		return times;
	}
	
	// An event due at a time happens in the first frame at or after it.
	protected static void AssertAt(float expected, float actual) {
		Assert.InRange(actual, expected - 0.002f, expected + Frame + 0.002f);
	}
	
	protected static void AssertNear(Vector3 expected, Vector3 actual) {
		Assert.True(Math.Abs(expected.x - actual.x) < 1e-4 && Math.Abs(expected.y - actual.y) < 1e-4 && Math.Abs(expected.z - actual.z) < 1e-4, "expected " + expected + ", got " + actual);
	}
}
