/*
 * Tests that Tween.GetState interpolates linearly across states laid out by cumulative duration
 * and clamps to the ends. The three states last 1 s, 2 s and 0 s.
 */
using UnityEngine;
using Xunit;

public class TweenTests : SceneTest {
	
	private readonly Tween tween = new Tween();
	
	public TweenTests() {
		AddState(1, new Vector3(2, 2, 0));
		AddState(2, new Vector3(6, 2, 0));
		AddState(0, new Vector3(6, 10, 0));
	}
	
	private void AddState(float duration, Vector3 position) {
		Tween.TweenState state = new Tween.TweenState();
		state.duration = duration;
		state.def.position = position;
		tween.states.Add(state);
	}
	
	[Fact]
	public void InterpolatesBetweenConsecutiveStates() {
		// At 0.5 s it is halfway from (2,2) to (6,2); at 1.5 s it is a quarter of the way from
		// (6,2) to (6,10), which gives (6,4).
		AssertNear(new Vector3(4, 2, 0), tween.GetState(0.5f).position);
		AssertNear(new Vector3(6, 4, 0), tween.GetState(1.5f).position);
	}
	
	[Fact]
	public void HoldsTheFirstStateBeforeTheStartAndTheLastAfterTheEnd() {
		AssertNear(new Vector3(2, 2, 0), tween.GetState(-1).position);
		AssertNear(new Vector3(6, 10, 0), tween.GetState(3.5f).position);
		// With another second added, 3.5 s falls between two equal positions, so it still yields
		// (6,10).
		AddState(1, new Vector3(6, 10, 0));
		AssertNear(new Vector3(6, 10, 0), tween.GetState(3.5f).position);
	}
}
