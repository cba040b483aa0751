/*
 * Draws a tinted shadow copy of the player. Every Update it copies the player's visibility and
 * rotation and places itself at a fixed offset from the player. It then shows the shadow sprite
 * whose animation and frame index match the player's current ones. The eight FrameAnimation
 * instances are set up once in Start and never advance on their own clock. They are driven only by
 * the index the player reports, so the shadow stays on the player's frame. The tint is read from
 * GameController once, in Start.
 */
using UnityEngine;

public class ShadowController : MonoBehaviour {
	
	/// <summary>
	/// Must be assigned, because Update reads its renderer, transform and current animation every
	/// frame.
	/// </summary>
	public PlayerController player;	
	public Sprite[] sleepingAnimSprites;
	public Sprite[] takingOffAnimSprites;
	public Sprite[] flyingAnimSprites;
	public Sprite[] glidingAnimSprites;
	public Sprite[] twistingAnimSprites;
	public Sprite[] twistingLeftAnimSprites;
	public Sprite[] deadAnimSprites;
	public Sprite[] sidewayTransitionAnimSprites;
	private SpriteRenderer spriteRenderer;
	private FrameAnimation sleeping = new FrameAnimation();
	private FrameAnimation takingOff = new FrameAnimation();
	private FrameAnimation flying = new FrameAnimation();
	private FrameAnimation gliding = new FrameAnimation();
	private FrameAnimation twisting = new FrameAnimation();
	private FrameAnimation twistingLeft = new FrameAnimation();
	private FrameAnimation dead = new FrameAnimation();
	private FrameAnimation sidewayTransition = new FrameAnimation();
	
	private void Start () {
		sleeping.Init(sleepingAnimSprites, 12.0f, false);
		takingOff.Init(takingOffAnimSprites, 12.0f, false);
		flying.Init(flyingAnimSprites, 12.0f, false);
		gliding.Init(glidingAnimSprites, 12.0f, false);
		twisting.Init(twistingAnimSprites, 12.0f, false);
		twistingLeft.Init(twistingLeftAnimSprites, 12.0f, false);
		dead.Init(deadAnimSprites, 12.0f, false);
		sidewayTransition.Init(sidewayTransitionAnimSprites, 12.0f, false);
		
		// The cast gives null unless the attached renderer is a SpriteRenderer, and the next line
		// would then fail.
		spriteRenderer = renderer as SpriteRenderer;
		spriteRenderer.color = GameController.instance.GetShadowColor();
	}
	
	private void Update () {
		renderer.enabled = player.renderer.enabled;
		// The shadow sits 0.08 right and 0.08 down, and 2 units further along z than the player.
		transform.position = player.transform.position + new Vector3(0.08f, -0.08f, 2);
		transform.eulerAngles = player.transform.eulerAngles;
		
		int frameIndex = player.getCurrentAnimationFrameIndex();
		// A negative index, or an animation with no branch below, leaves the previous shadow
		// sprite in place.
		if(frameIndex >= 0) {
			if(player.getCurrentAnimation() == PlayerController.PlayerAnimation.Flying) {
				flying.Animate(spriteRenderer, frameIndex);
			}
			else if(player.getCurrentAnimation() == PlayerController.PlayerAnimation.SidewayTransition) {
				sidewayTransition.Animate(spriteRenderer, frameIndex);
			}
			else if(player.getCurrentAnimation() == PlayerController.PlayerAnimation.Gliding) {
				gliding.Animate(spriteRenderer, frameIndex);
			}
			else if(player.getCurrentAnimation() == PlayerController.PlayerAnimation.Twisting) {
				twisting.Animate(spriteRenderer, frameIndex);
			}
			else if(player.getCurrentAnimation() == PlayerController.PlayerAnimation.TwistingLeft) {
				twistingLeft.Animate(spriteRenderer, frameIndex);
			}
			else if(player.getCurrentAnimation() == PlayerController.PlayerAnimation.Sleeping) {
				sleeping.Animate(spriteRenderer, frameIndex);
			}
			else if(player.getCurrentAnimation() == PlayerController.PlayerAnimation.TakingOff) {
				takingOff.Animate(spriteRenderer, frameIndex);
			}
			else if(player.getCurrentAnimation() == PlayerController.PlayerAnimation.Dead) {
				dead.Animate(spriteRenderer, frameIndex);
			}
		}
	}
}
