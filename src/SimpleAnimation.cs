/*
 * Plays frames on this object's SpriteRenderer, advancing each Update; framerate is read only
 * once, in Start.
 */
using UnityEngine;

public class SimpleAnimation : MonoBehaviour {

	public Sprite[] frames;
	protected FrameAnimation anim = new FrameAnimation();
	public float framerate = 12.0f;

	private void Start () {
        anim.Init(frames, framerate, true);
	}
	
	private void Update () {
		anim.UpdateAnimation(Utils.GetSpriteRenderer(gameObject));
	}
	
}
