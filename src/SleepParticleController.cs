/*
 * Shows sprites in turn at framesPerSecond, counted from Start, and moves the object by speed each
 * frame scaled by Time.timeScale, so it stops drifting while time is paused.
 */
using UnityEngine;

public class SleepParticleController : MonoBehaviour {
	
	public Sprite[] sprites;
	public float framesPerSecond;
	public bool isColored;
	public Vector3 speed = Vector3.zero;
	
	private SpriteRenderer spriteRenderer;
	private float startTime;

	private void Start () {
		spriteRenderer = renderer as SpriteRenderer;
		if(isColored) {
			spriteRenderer.color = GameController.instance.GetShadowColor();
		}
		startTime = Time.timeSinceLevelLoad;
	}
	
	private void Update () {
		float time = Time.timeSinceLevelLoad - startTime;
		int index = (int) (time * framesPerSecond);
		// Wraps the index; for example, 1.3 s at 8 fps gives 10, which with 4 sprites becomes 2.
		index = index % sprites.Length;
		spriteRenderer.sprite = sprites[index];
		transform.position += speed * Time.timeScale;
	}
	
}
