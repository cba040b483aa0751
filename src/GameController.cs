/*
 * Awake stores the latest instance in the static field, through which other code reads the shadow
 * tint and the sound flag.
 */
using UnityEngine;

public class GameController : MonoBehaviour {
	
	public static GameController instance;
	
	public Color shadowColor = new Color(0, 0, 0, 0.5f);
	public bool sfxEnabled = true;
	
	private void Awake () {
		instance = this;
	}
	
	public Color GetShadowColor() {
		return shadowColor;
	}
	
	public bool IsSfxEnabled() {
		return sfxEnabled;
	}
}
