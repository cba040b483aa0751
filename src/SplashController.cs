/*
 * Runs a timed splash sequence, with every time measured from Start. Chirps play at 0.15 s and
 * 0.95 s, the ralnozo animation starts at 0.9 s, dust appears at 1.7 s with its sound at 1.75 s,
 * doves fly from 1.333 s, and a second sound plays at 2.25 s. After 3.8 s or a mouse click it asks
 * the transition for FadeIn, then loads TitleScreen once the transition reports FadeOutCompleted.
 * Each one-time event is guarded by a flag, a counter or a renderer's enabled state. It therefore
 * fires on the first frame past its time and never again.
 */
using UnityEngine;

public class SplashController : MonoBehaviour {
	
	public TransitionController transition;
	public GameObject copyright;
	public GameObject ralnozo;
	public GameObject dustPuff;
	public GameObject[] doves;
	public GameObject[] shadows;
	
	/// <summary>
	/// Latch that makes the FadeIn request happen only once, whether the timeout or a click
	/// triggers it.
	/// </summary>
	private bool starting;
	
	private float startTime;		
	private float splashTime = 3.8f;
	
	private float timeForDust = 0.8f;
	private float idleTime = 0.9f;
	
	private bool startFlying = false;
	
	private float ralnozoSoundTime = 2.25f;
	private bool ralnozoSoundPlayed = false;
	
	private float chirpSoundTime1 = 0.15f;
	private float chirpSoundTime2 = 0.95f;
	/// <summary>
	/// Counts chirps played, from 0 to 2; the second chirp waits for the count to reach 1.
	/// </summary>
	private int chirpSoundPlayed = 0;
		
	private float puffSoundTime = 1.75f;
	private bool puffSoundPlayed = false;
	
	protected AudioSource audio;
	protected AudioClip ralnozoSoundClip;
	protected AudioClip chirpClip;
	protected AudioClip puffClip;

	private void Start () {
		transition.Fade(TransitionController.State.FadeOut);
		copyright.transform.position = new Vector2(0, Utils.GetCorner(Utils.Corner.BottomLeft).y + 0.08f);
		startTime = Time.timeSinceLevelLoad;
		
		// Both animated objects start hidden with playback stopped; Update later enables each one
		// and restarts its clip from the first frame with Rebind and Play.
		dustPuff.renderer.enabled = false;
		ralnozo.renderer.enabled = false;
		Animator animator = dustPuff.GetComponent<Animator>();
		animator.StopPlayback();
		animator = ralnozo.GetComponent<Animator>();
		animator.StopPlayback();
		
		// One AudioSource serves every clip, so starting a later clip replaces the one currently
		// playing.
		audio = gameObject.AddComponent<AudioSource>();
		ralnozoSoundClip = Resources.Load("sfx/ralnozo_sound") as AudioClip;
		chirpClip = Resources.Load("sfx/bird") as AudioClip;
		puffClip = Resources.Load("sfx/ralnozothud1") as AudioClip;
	}
	
	private void Update () {
		
		if(Time.timeSinceLevelLoad - startTime >= idleTime && !ralnozo.renderer.enabled) {
			ralnozo.renderer.enabled = true;
			Animator animator = ralnozo.GetComponent<Animator>();
			animator.Rebind();
			animator.Play(Animator.StringToHash("ralnozo_anim"));
		}
		
		if(Time.timeSinceLevelLoad - startTime >= puffSoundTime && !puffSoundPlayed) {
			audio.clip = puffClip;
			audio.volume = 0.5f;
			if(GameController.instance.IsSfxEnabled()) {
				audio.Play();
			}
			// Marked as played even when sound effects are off, so the sound is never played late.
			puffSoundPlayed = true;
		}
		
		if(Time.timeSinceLevelLoad - startTime >= ralnozoSoundTime && !ralnozoSoundPlayed) {
			audio.clip = ralnozoSoundClip;
			audio.volume = 1;
			if(GameController.instance.IsSfxEnabled()) {
				audio.Play();
			}
			ralnozoSoundPlayed = true;
		}
		
		// Checked before the first chirp, so if both times have passed on the same frame, only the
		// first chirp plays then and the second follows one frame later.
		if(Time.timeSinceLevelLoad - startTime > chirpSoundTime2 && chirpSoundPlayed == 1) {
			++chirpSoundPlayed;
			audio.clip = chirpClip;
			audio.volume = 1;
			if(GameController.instance.IsSfxEnabled()) {
				audio.Play();
			}
		}
		
		if(Time.timeSinceLevelLoad - startTime > chirpSoundTime1 && chirpSoundPlayed == 0) {
			++chirpSoundPlayed;
			audio.clip = chirpClip;
			audio.volume = 1;
			if(GameController.instance.IsSfxEnabled()) {
				audio.Play();
			}
		}

		// Same as elapsed time >= idleTime + timeForDust, which is 1.7 s.
		if(Time.timeSinceLevelLoad - idleTime >= startTime + timeForDust && !dustPuff.renderer.enabled) {
			dustPuff.renderer.enabled = true;
			Animator animator = dustPuff.GetComponent<Animator>();
			animator.Rebind();
			animator.Play(Animator.StringToHash("dust_anim"));
		}
		
		// True once elapsed time passes idleTime + 0.433 s, which is 1.333 s; the startFlying flag
		// makes the animation switch happen only once.
		if(Time.timeSinceLevelLoad - startTime - idleTime > 433.0f / 1000.0f) {
			if(!startFlying) {
				Animator animator = doves[0].GetComponent<Animator>();
				animator.Play(Animator.StringToHash("dove_flying_anim"));
				animator = doves[1].GetComponent<Animator>();
				animator.Play(Animator.StringToHash("dove_flying_anim"));
				startFlying = true;	
			}
			// Each frame moves a dove 1% of its remaining distance to the target, so it slows near
			// the target and its speed depends on frame rate; a dove at x = 0 heading for -2 first
			// moves to -0.02.
			doves[0].transform.position += (new Vector3(-2, 1, 5) - doves[0].transform.position) * 0.01f;
			doves[1].transform.position += (new Vector3(2, 1, -1) - doves[1].transform.position) * 0.01f;
		}
		
		// Shadows follow only the doves' x, keeping their own y and a fixed z of 6.
		shadows[0].transform.position = new Vector3(doves[0].transform.position.x, shadows[0].transform.position.y, 6.0f);
		shadows[1].transform.position = new Vector3(doves[1].transform.position.x, shadows[1].transform.position.y, 6.0f);
		
		if(Time.timeSinceLevelLoad - startTime > splashTime || Input.GetMouseButtonDown(0)) {
			if(!starting) {
				transition.Fade(TransitionController.State.FadeIn);
				starting = true;
			}
		}
		
		if(starting && transition.getState() == TransitionController.State.FadeOutCompleted) {
			Application.LoadLevel("TitleScreen");
		}
	}
	
}
