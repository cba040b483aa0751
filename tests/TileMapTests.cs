/*
 * Tests how a TileMap turns runs of appended prefabs into parented clones. Clones sit on a 0.16
 * grid and fill rows from the top. Their depth depends on their layer and zOffset, and some names
 * shift them by fixed amounts. Bird-tagged prefabs are recorded as positions and never spawned.
 * simplify removes colliders from walls that are fully enclosed. Each test gets a new map from the
 * field initializer.
 */
using UnityEngine;
using Xunit;

public class TileMapTests : SceneTest {
	
	private readonly TileMap map = new GameObject("map").AddComponent<TileMap>();
	
	private static GameObject Prefab(string name, int layer = 0, string tag = "Untagged") {
		GameObject obj = Create(name);
		obj.layer = layer;
		obj.tag = tag;
		return obj;
	}
	
	private static GameObject CloneOf(string name) {
		// Clones are found by the "(Clone)" suffix that Instantiate adds to their names.
		return EngineHost.scene.Find(obj => obj.name == name + "(Clone)");
	}
	
	[Fact]
	public void PlacesTilesRowMajorFromTheTopWithDepthByLayerPlusZOffsetAndRotation() {
		map.zOffset = 10;
		// Three columns and two rows, so slots 0–2 sit at y 0.32 and slots 3–5 at y 0.16. Depth is
		// not linear in the layer: layers 11, 12, 14, 15 and 0 land at zOffset plus 4, 0.1, 1.95,
		// 2 and 1.
		map.setSize(3, 2);
		map.appendTiles(Prefab("a", 11), 1);
		map.appendTiles(Prefab("b", 12), 1, 90);
		map.appendTiles(Prefab("c", 14), 1);
		map.appendTiles(Prefab("d", 15), 1);
		// A null prefab leaves slot 4 empty but still uses up the slot, so "f" lands in slot 5.
		map.appendTiles(null, 1);
		map.appendTiles(Prefab("f"), 1);
		AssertNear(new Vector3(0, 0.32f, 14), CloneOf("a").transform.position);
		AssertNear(new Vector3(0.16f, 0.32f, 10.1f), CloneOf("b").transform.position);
		AssertNear(new Vector3(0, 0, 90), CloneOf("b").transform.eulerAngles);
		AssertNear(new Vector3(0.32f, 0.32f, 11.95f), CloneOf("c").transform.position);
		AssertNear(new Vector3(0, 0.16f, 12), CloneOf("d").transform.position);
		Assert.Null(map.getTile(4));
		AssertNear(new Vector3(0.32f, 0.16f, 11), CloneOf("f").transform.position);
		Assert.Same(map.transform, CloneOf("f").transform.parent);
	}
	
	[Fact]
	public void OffsetsFollowTheRulesInTheirOrder() {
		map.setSize(6, 1);
		map.appendTiles(Prefab("pack1_deco_14"), 1);
		map.appendTiles(Prefab("pack1_deco_2"), 1);
		map.appendTiles(Prefab("furniture6"), 1);
		map.appendTiles(Prefab("new_clouds_17"), 1);
		// Built with two extra arguments to Create; its shift (+0.24, -0.08) differs from that of
		// new_clouds_17 (+0.24, -0.24).
		GameObject cloud = Create("new_clouds_3", 0.64f, 0.32f);
		map.appendTiles(cloud, 1);
		map.appendTiles(Prefab("plain"), 1);
		// Slot i would sit at (0.16·i, 0.16). Each expected position is that plus a shift chosen
		// by name. For example, pack1_deco_2 in slot 1 gives (0.16, 0.16) + (-0.08, 0.08) = (0.08,
		// 0.24), while "plain" is not shifted.
		AssertNear(new Vector3(0, 0.24f, 1), CloneOf("pack1_deco_14").transform.position);
		AssertNear(new Vector3(0.08f, 0.24f, 1), CloneOf("pack1_deco_2").transform.position);
		AssertNear(new Vector3(0.24f, 0.4f, 1), CloneOf("furniture6").transform.position);
		AssertNear(new Vector3(0.72f, -0.08f, 1), CloneOf("new_clouds_17").transform.position);
		AssertNear(new Vector3(0.88f, 0.08f, 1), CloneOf("new_clouds_3").transform.position);
		AssertNear(new Vector3(0.8f, 0.16f, 1), CloneOf("plain").transform.position);
	}
	
	[Fact]
	public void BirdsAreRecordedWithSlopeNudgesAndSpawnNoObject() {
		map.setSize(3, 1);
		map.appendTiles(Prefab("bird", 0, "Bird"), 1);
		map.appendTiles(Prefab("bird_slope_left", 0, "Bird"), 1);
		map.appendTiles(Prefab("bird_slope_right", 0, "Bird"), 1);
		map.simplify();
		Assert.Equal(3, map.birdsPosition.Length);
		// A plain bird keeps its grid spot at z 0. The left slope moves it by (-0.04, -0.1),
		// turning (0.16, 0.16) into (0.12, 0.06), and the right slope moves it by (+0.04, -0.1).
		AssertNear(new Vector3(0, 0.16f, 0), map.birdsPosition[0]);
		AssertNear(new Vector3(0.12f, 0.06f, 0), map.birdsPosition[1]);
		AssertNear(new Vector3(0.36f, 0.06f, 0), map.birdsPosition[2]);
		Assert.DoesNotContain(EngineHost.scene, obj => obj.name.EndsWith("(Clone)"));
	}
	
	[Fact]
	public void SimplifyStripsTheColliderOnlyFromWallsSurroundedByWalls() {
		GameObject wall = Prefab("wall", 9);
		wall.AddComponent<Collider2D>();
		GameObject ground = Prefab("ground");
		ground.AddComponent<Collider2D>();
		// Four by three with ground at index 7. Only index 5 has walls at all four neighbours (1,
		// 4, 6, 9). Border walls and index 6, which touches the ground, keep their colliders.
		map.setSize(4, 3);
		map.appendTiles(wall, 7);
		map.appendTiles(ground, 1);
		map.appendTiles(wall, 4);
		map.simplify();
		for(int index = 0; index < 12; ++index) {
			Assert.Equal(index != 5, map.getTile(index).tileObject.GetComponent<Collider2D>() != null);
		}
	}
	
	[Fact]
	public void GetTileAndSetPositionZReachTheSpawnedObjects() {
		map.setSize(2, 2);
		map.appendTiles(Prefab("tile"), 4);
		// The point (0.2, 0.2) falls in the bottom-left cell. getTile(1, 0) takes the column
		// first, then the row counted from the top.
		AssertNear(new Vector3(0.16f, 0.16f, 1), map.getTile(new Vector2(0.2f, 0.2f)).tileObject.transform.position);
		AssertNear(new Vector3(0.16f, 0.32f, 1), map.getTile(1, 0).tileObject.transform.position);
		// setPositionZ overwrites z on every clone, whatever depth its layer gave it.
		map.setPositionZ(5);
		foreach(GameObject obj in EngineHost.scene.FindAll(o => o.name == "tile(Clone)")) {
			Assert.Equal(5, obj.transform.position.z);
		}
	}
}
