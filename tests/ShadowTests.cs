/*
 * Checks that a ShadowController mirrors its player: the same frame index from its own sprite set,
 * an offset position, the same rotation, the game's shadow tint and the player's visibility. Build
 * wires the two objects and gives every sprite array eight frames.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class ShadowTests : SceneTest {
	
	private PlayerController player;
	private ShadowController shadow;
	
	/// <summary>
	/// The base constructor has already cleared the scene, so this GameController's Awake sets the
	/// instance the shadow's tint is checked against.
	/// </summary>
	public ShadowTests() {
		new GameObject("GameController").AddComponent<GameController>();
	}
	
	// Each animation's sprites are named after their field: "player flyingAnimSprites2".
	private void Build(bool shadowFirst) {
		// Step updates objects in scene order, so with shadowFirst the shadow reads the player's
		// state from before the player's own Update in the same frame.
		if(shadowFirst) {
			shadow = Create("shadow").AddComponent<ShadowController>();
		}
		player = Create("player").AddComponent<PlayerController>();
		if(!shadowFirst) {
			shadow = Create("shadow").AddComponent<ShadowController>();
		}
		shadow.player = player;
		foreach(Component component in new Component[] { player, shadow }) {
			foreach(FieldInfo field in component.GetType().GetFields()) {
				if(field.FieldType == typeof(Sprite[])) {
					field.SetValue(component, Frames(component.gameObject.name + " " + field.Name, 8));
				}
			}
		}
	}
	
	[Theory]
	[InlineData(PlayerController.PlayerAnimation.Sleeping)]
	[InlineData(PlayerController.PlayerAnimation.TakingOff)]
	[InlineData(PlayerController.PlayerAnimation.Flying)]
	[InlineData(PlayerController.PlayerAnimation.Gliding)]
	[InlineData(PlayerController.PlayerAnimation.Twisting)]
	[InlineData(PlayerController.PlayerAnimation.TwistingLeft)]
	[InlineData(PlayerController.PlayerAnimation.Dead)]
	[InlineData(PlayerController.PlayerAnimation.SidewayTransition)]
	public void FollowsThePlayersAnimationFramePositionAndVisibility(PlayerController.PlayerAnimation animation) {
		Build(false);
		player.currentAnimation = animation;
		player.transform.position = new Vector3(1, 2, 3);
		player.transform.Rotate(new Vector3(0, 0, 45));
		// Run(0.25f) makes 15 steps. The last Update is at 14/60 s, and 14/60 × 12 = 2.8 gives
		// frame 2; with eight frames, even non-looping animations are still running.
		Run(0.25f);
		// Turns an enum name into its field name, so Flying becomes flyingAnimSprites.
		string field = animation.ToString().Substring(0, 1).ToLower() + animation.ToString().Substring(1) + "AnimSprites";
		Assert.Equal("player " + field + "2", SpriteRendererOf(player).sprite.name);
		Assert.Equal("shadow " + field + "2", SpriteRendererOf(shadow).sprite.name);
		AssertNear(new Vector3(1.08f, 1.92f, 5), shadow.transform.position);
		AssertNear(new Vector3(0, 0, 45), shadow.transform.eulerAngles);
		Assert.Equal(GameController.instance.GetShadowColor(), SpriteRendererOf(shadow).color);
		Assert.True(shadow.renderer.enabled);
		player.renderer.enabled = false;
		EngineHost.Step(Frame);
		Assert.False(shadow.renderer.enabled);
	}
	
	[Fact]
	public void ANegativeFrameIndexLeavesTheLastFrameShown() {
		Build(true);
		player.currentAnimation = PlayerController.PlayerAnimation.Flying;
		Run(0.25f);
		player.currentAnimation = PlayerController.PlayerAnimation.Dead;
		// In this step the shadow updates first, while the player still reports -1 as its frame
		// index, so the shadow keeps the flying frame. The player then resets Dead and shows frame
		// 0, which the shadow copies in the next step.
		EngineHost.Step(Frame);
		Assert.Equal("shadow flyingAnimSprites2", SpriteRendererOf(shadow).sprite.name);
		EngineHost.Step(Frame);
		Assert.Equal("shadow deadAnimSprites0", SpriteRendererOf(shadow).sprite.name);
	}
}
