using UnityEngine;

/// <summary>
/// Fades a full-screen overlay: FadeIn takes its alpha from 0 to 1 and ends with the scene faded out
/// (FadeOutCompleted); FadeOut takes it from 1 to 0 and ends with the scene faded in (FadeInCompleted).
/// </summary>
public class TransitionController : MonoBehaviour {
	
	public enum State { FadeIn, FadeOut, FadeInCompleted, FadeOutCompleted }
	
	public float duration = 0.5f;
	private State state = State.FadeInCompleted;
	private float startTime;
	
	public void Fade(State state) {
		this.state = state;
		startTime = Time.timeSinceLevelLoad;
	}
	
	public State getState() {
		return state;
	}
	
	private void Update () {
		if(state != State.FadeIn && state != State.FadeOut) {
			return;
		}
		float progress = (Time.timeSinceLevelLoad - startTime) / duration;
		if(progress >= 1) {
			progress = 1;
		}
		SpriteRenderer spriteRenderer = Utils.GetSpriteRenderer(gameObject);
		Color color = spriteRenderer.color;
		color.a = state == State.FadeIn ? progress : 1 - progress;
		spriteRenderer.color = color;
		if(progress >= 1) {
			state = state == State.FadeIn ? State.FadeOutCompleted : State.FadeInCompleted;
		}
	}
}
