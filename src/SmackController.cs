/*
 * One-shot effect that is hidden in Start and shown at a point by PlayEffect, which rewinds the 24
 * fps sequence; Update plays it until IsFinished and then hides the renderer again.
 */
using UnityEngine;

public class SmackController : MonoBehaviour {
	
	public Sprite[] smackAnimSprites;
	private SpriteRenderer spriteRenderer;
	private FrameAnimation smack = new FrameAnimation();
	
	private void Start () {
		smack.Init(smackAnimSprites, 24.0f, false);
		spriteRenderer = renderer as SpriteRenderer;
		renderer.enabled = false;
	}
	
	private void Update () {
		if(!smack.IsFinished()) {
			smack.UpdateAnimation(spriteRenderer);
		}
		else {
			renderer.enabled = false;
		}
	}
	
	public void PlayEffect(Vector3 p) {
		smack.Reset();
		renderer.enabled = true;
		transform.position = p;
	}
	
}
