using UnityEngine;

/// <summary>
/// Shows a sprite array on a SpriteRenderer, either by its own clock since Init or Reset, or at a frame
/// index given from outside.
/// </summary>
public class FrameAnimation {
	
	private Sprite[] frames;
	private float framesPerSecond;
	private bool loop;
	private float startTime;
	private int currentFrameIndex = -1;
	
	public void Init(Sprite[] frames, float framesPerSecond, bool loop) {
		this.frames = frames;
		this.framesPerSecond = framesPerSecond;
		this.loop = loop;
		Reset();
	}
	
	public void Reset() {
		startTime = Time.timeSinceLevelLoad;
		currentFrameIndex = -1;
	}
	
	/// <summary>
	/// Loops, or holds the last frame once a non-looping animation has passed it.
	/// </summary>
	public void UpdateAnimation(SpriteRenderer spriteRenderer) {
		int index = (int) ((Time.timeSinceLevelLoad - startTime) * framesPerSecond);
		if(loop) {
			index = index % frames.Length;
		}
		else if(index >= frames.Length) {
			index = frames.Length - 1;
		}
		Animate(spriteRenderer, index);
	}
	
	public bool IsFinished() {
		return !loop && (Time.timeSinceLevelLoad - startTime) * framesPerSecond >= frames.Length;
	}
	
	public void Animate(SpriteRenderer spriteRenderer, int frameIndex) {
		currentFrameIndex = frameIndex;
		spriteRenderer.sprite = frames[frameIndex];
	}
	
	/// <summary>
	/// -1 before a frame is shown.
	/// </summary>
	public int GetCurrentFrameIndex() {
		return currentFrameIndex;
	}
}
