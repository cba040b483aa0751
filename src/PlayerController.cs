/*
 * Start builds one FrameAnimation per PlayerAnimation, each at 12 frames a second, and every
 * Update draws the one that currentAnimation picks. When the pick has changed since the last
 * frame, that animation is reset first, so it starts over from frame 0. Sleeping, Flying and
 * Gliding loop, while the others hold their last frame.
 */
using UnityEngine;

/// <summary>
/// Plays the player's sprites for its current animation, which the scene or the game code sets.
/// </summary>
public class PlayerController : MonoBehaviour {
	
	public enum PlayerAnimation { Sleeping, TakingOff, Flying, Gliding, Twisting, TwistingLeft, Dead, SidewayTransition }
	
	public PlayerAnimation currentAnimation = PlayerAnimation.Sleeping;
	public Sprite[] sleepingAnimSprites;
	public Sprite[] takingOffAnimSprites;
	public Sprite[] flyingAnimSprites;
	public Sprite[] glidingAnimSprites;
	public Sprite[] twistingAnimSprites;
	public Sprite[] twistingLeftAnimSprites;
	public Sprite[] deadAnimSprites;
	public Sprite[] sidewayTransitionAnimSprites;
	private SpriteRenderer spriteRenderer;
	// In the order of PlayerAnimation.
	private FrameAnimation[] animations;
	private PlayerAnimation playingAnimation;
	
	private void Start () {
		// Update indexes this array by (int) currentAnimation, so the entries must stay in the
		// enum's order, and a new enum value needs its entry at the same place.
		animations = new FrameAnimation[] {
			CreateAnimation(sleepingAnimSprites, true),
			CreateAnimation(takingOffAnimSprites, false),
			CreateAnimation(flyingAnimSprites, true),
			CreateAnimation(glidingAnimSprites, true),
			CreateAnimation(twistingAnimSprites, false),
			CreateAnimation(twistingLeftAnimSprites, false),
			CreateAnimation(deadAnimSprites, false),
			CreateAnimation(sidewayTransitionAnimSprites, false)
		};
		playingAnimation = currentAnimation;
		spriteRenderer = renderer as SpriteRenderer;
	}
	
	private void Update () {
		// The reset sets the start time to now, so this same Update shows frame 0. At 12 frames a
		// second, frame 2 follows 0.17 to 0.25 s later.
		if(currentAnimation != playingAnimation) {
			animations[(int) currentAnimation].Reset();
			playingAnimation = currentAnimation;
		}
		animations[(int) currentAnimation].UpdateAnimation(spriteRenderer);
	}
	
	private static FrameAnimation CreateAnimation(Sprite[] sprites, bool loop) {
		FrameAnimation animation = new FrameAnimation();
		// The frame index is the elapsed time times 12. For example, 14/60 s gives 2.8, which
		// draws frame 2.
		animation.Init(sprites, 12.0f, loop);
		return animation;
	}
	
	public PlayerAnimation getCurrentAnimation() {
		return currentAnimation;
	}
	
	/// <summary>
	/// -1 until the current animation has shown a frame since it was set.
	/// </summary>
	public int getCurrentAnimationFrameIndex() {
		if(currentAnimation != playingAnimation) {
			return -1;
		}
		return animations[(int) currentAnimation].GetCurrentFrameIndex();
	}
}
