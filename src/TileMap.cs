/*
 * Builds a level as a grid of tiles, filled in row-major order from the top-left cell. setSize
 * allocates the arrays, then repeated appendTiles calls instantiate prefabs at a cursor that
 * advances one cell at a time, parenting them to this object. Prefabs tagged Bird are not
 * instantiated but recorded in birds instead. simplify afterwards strips colliders from enclosed
 * layer 9 tiles and copies the bird positions into birdsPosition. Grid rows grow downwards while
 * world y grows upwards, so row 0 sits at y = height * tileHeight; getPosition and getTile convert
 * between the two.
 */
using System.Collections.Generic;
using UnityEngine;

public class TileMap : MonoBehaviour {

	public int width;
	public int height;
	
	public Vector2 exitPosition;
	public Vector2 entrancePosition;

	public float tileWidth = 0.16f;
	public float tileHeight = 0.16f;
	
	/// <summary>
	/// Next cell to fill; it counts empty and bird cells too and is not reset by setSize.
	/// </summary>
	private int currentTileIndex = 0;
	
	/// <summary>
	/// Parallel to tileObjects; an entry stays null for empty and bird cells.
	/// </summary>
	private Tile[] tileList;

	private GameObject[] tileObjects;
	
	public List<BirdController.BirdDef> birds = new List<BirdController.BirdDef>();	
	
	public Vector3[] birdsPosition;

	public int difficulty = 0;
	public float zOffset = 0;
	
	public TileMap() {
	}
	
	public void setSize(int width, int height) {
		this.width = width;
		this.height = height;
		// Both arrays hold one slot more than the width * height cells.
		tileList = new Tile[width * height + 1];
		tileObjects = new GameObject[width * height + 1];
	}
	
	public void appendTiles(GameObject tile, int count) {
		appendTiles(tile, count, 0);
	}
	
	public void appendTiles(GameObject tile, int count, int rotation) {
		for(int k = 0; k < count; ++k) {
			// A null prefab leaves the cell empty but still consumes it.
			if(tile == null) {
				tileList[currentTileIndex] = null;
				tileObjects[currentTileIndex] = null;
			}
			else {
				tileObjects[currentTileIndex] = null;
				// Bird cells only record a position, nudged down and sideways for the two slope
				// variants.
				if(tile.tag == "Bird") {
					Vector2 offset = Vector2.zero;
					if(tile.name == "bird_slope_left") {
						offset += new Vector2(-0.04f, -0.1f);
					}
					if(tile.name == "bird_slope_right") {
						offset += new Vector2(0.04f, -0.1f);
					}
					birds.Add(new BirdController.BirdDef() { position = getCurrentTilePosition() + offset });
				}
				else {
					GameObject obj = Instantiate(tile) as GameObject;
					obj.transform.Rotate(new Vector3(0, 0, rotation));
					Vector3 position = getCurrentTilePosition() + getOffsetForTile(tile);
					// Depth defaults to 1 and is overridden for layers 11, 12, 14 and 15; zOffset
					// is then added to whichever value applies.
					position.z = 1.0f;
					
					if(tile.layer == 11) {
						position.z = 4.0f;
					}
					
					if(tile.layer == 12) {
						position.z = 0.1f;
					}
					
					if(tile.layer == 14) {
						position.z = 1.95f;
					}
					
					if(tile.layer == 15) {
						position.z = 2;
					}

                    position.z += zOffset;

					obj.transform.position = position;
					obj.transform.parent = gameObject.transform;
					
					tileObjects[currentTileIndex] = obj;
					tileList[currentTileIndex] = new Tile() { tileObject = obj };
				}
			}			
			++currentTileIndex;
		}
	}
	
	public void simplify() {
		// Border rows and columns are skipped, so their tiles always keep their colliders.
		for(int x = 1; x < width - 1; ++x) {
			for(int y = 1; y < height - 1; ++y) {
				GameObject tile = tileObjects[x + y * width];
				if(tile == null || tile.layer != 9) {
					continue;
				}
				
				GameObject left = tileObjects[x - 1 + y * width];
				GameObject right = tileObjects[x + 1 + y * width];
				GameObject down = tileObjects[x + (y + 1) * width];
				GameObject up = tileObjects[x + (y - 1) * width];
				
				// A layer 9 tile loses its collider only when all four neighbours are layer 9
				// tiles; removing a collider does not change any layer, so visiting order does not
				// affect the result.
				if(left && left.layer == 9 && right && right.layer == 9 && down && down.layer == 9 && up && up.layer == 9) {
					Destroy(tile.GetComponent<Collider2D>());
				}
			}
		}
		
		
		// Rebuilt from birds on each call; each Vector2 position gets z = 0.
		birdsPosition = new Vector3[birds.Count];
		for(int k = 0; k < birds.Count; ++k) {
			birdsPosition[k] = birds[k].position;
		}
	}
	
	/// <summary>
	/// Same formula as getPosition(currentTileIndex). With width 10, index 23 is column 3, row 2,
	/// giving x = 0.48 and y = height * 0.16 - 0.32 at the default tile size.
	/// </summary>
	public Vector2 getCurrentTilePosition() {
		Vector2 position = new Vector2();
		
		position.x = currentTileIndex % width;
		position.y = (currentTileIndex - position.x) / width;
		position.x = position.x * tileWidth;
		position.y = position.y * tileHeight;
		position.y = height * tileHeight - position.y;
		
		return position;
	}
	
	public Vector2 getSizeInPixel() {
		return new Vector2(width * tileWidth, height * tileHeight);
	}
	
	/// <summary>
	/// Checks run in order and the first match wins, so exact names such as pack1_deco_14 and
	/// new_clouds_17 to 20 must stay ahead of the broader Contains tests that would also match
	/// them.
	/// </summary>
	private Vector2 getOffsetForTile(GameObject tile) {
		string name = tile.name;
		List<string> decorations = new List<string>() { "furniture1", "furniture2", "furniture3", "furniture4", "furniture5", "furniture7", "furniture8", "bush", "dove_bush_flying", "dove_bush", "flower_pot", "flowers", "fountain", "moon", "grass", "lamp_top", "stars_1", "stars_2", "stars_3", "stars_4", "stone_thing", "thing", "tree_1", "tree_2", "tree_3", "tree_4", "wake_up", "wall_lamp", "start_endless" };
		List<string> rainbows = new List<string>() { "rainbow_1", "rainbow_2", "rainbow_3", "rainbow_4", "rainbow_5", "rainbow_6", "rainbow_7", "rainbow_8", "rainbow_9" };
		List<string> backgroundClouds = new List<string>() { "background_clouds_1", "background_clouds_2", "background_clouds_3", "background_clouds_4", "background_clouds_5", "background_clouds_6", "background_clouds_7", "background_clouds_8", "foregrounds_clouds_1", "foregrounds_clouds_2", "foregrounds_clouds_3" };

		if(name == "pack1_deco_14") {
			return new Vector2(0, 0.08f);
		}
		else if(name.Contains("pack3_") || name.Contains("p3_main_") || name.Contains("pack1_deco_") || name.Contains("bush_") || name.Contains("pillarshadow") || name.Contains("branch_") || name.Contains("pack2_cloud_") || name.Contains("background_pillar_") || name.Contains("new_pillar") || name.Contains("pack2_foreground_tiles_")) {
			return new Vector2(-0.08f, 0.08f);
		}
		else if(decorations.Contains(name)) {
			return new Vector2(-0.08f, 0.08f);
		}
		else if(rainbows.Contains(name)) {
			return new Vector2(0.08f, -0.08f);
		}
		else if(backgroundClouds.Contains(name)) {
			return new Vector2(-0.08f, 0.08f);
		}
		else if(name == "rainbow_12" || name == "rainbow_13") {
			return new Vector2(0.08f, 0);	
		}
		else if(name == "furniture6") {
			return new Vector2(-0.08f, 0.24f);						
		}
		else if(name == "rainbow_10" || name == "rainbow_11" || name == "rainbow_14") {
			return new Vector2(0, -0.08f);	
		}
		else if(name == "rainbow_15") {
			return new Vector2(0.48f, -0.32f);	
		}
		else if(name == "new_clouds_17" || name == "new_clouds_18" || name == "new_clouds_19" || name == "new_clouds_20") {
			return new Vector2(0.24f, -0.24f);	
		}
		else if(name.Contains("new_clouds")) {
			// Shifts by half the sprite's bounds less half a tile; bounds of 0.48 by 0.32 give
			// (0.16, -0.08).
			return new Vector2(tile.renderer.bounds.size.x / 2 - 0.08f, -tile.renderer.bounds.size.y / 2 + 0.08f);	
		}
		else if(name == "pillar_1" || name == "pillar_2") {
			return new Vector2(-0.08f, 0.24f);	
		}
		else if(name == "pillar_3") {
			return new Vector2(-0.08f, 0.08f);	
		}
		else if(name == "pillar_4" || name == "pillar_5") {
			return new Vector2(-0.24f, 0.08f);	
		}
		else if(name == "pillar_6") {
			return new Vector2(-0.08f, 0.08f);	
		}
		else if(name == "tile21") {
			return new Vector2(-0.005f, -0.00f);
		}
		else if(name == "start_right") {
			return new Vector2(-0.08f, 0.08f);	
		}
		else if(name == "start_left") {
			return new Vector2(-0.08f, 0.08f);	
		}
        
		return Vector2.zero;
	}
	
	public Tile getTile(Vector2 p) {
		int x = (int)(p.x / tileWidth);
		// Inverse of getPosition, truncating toward zero; a point exactly on the bottom edge maps to
		// row height.
		int y = height - (int)(p.y / tileHeight);
		return getTile(x, y);
	}
	
	public Tile getTile(int x, int y) {
		// Only the combined index is checked, so an x at or beyond width lands in a later row.
		return getTile(x + y * width);
	}
	
	public Tile getTile(int index) {
		// Indices past the end, and cells without a Tile, give null; only the upper bound is
		// tested here.
		if(index < tileList.Length && tileList[index] != null) {
			return tileList[index];
		}
		return null;
	}
	
	public Vector2 getPosition(int x, int y) {
		int index = x + y * width;
		return getPosition(index);
	}
	
	public Vector2 getPosition(int index) {
		Vector2 position = new Vector2();
		
		position.x = index % width;
		position.y = (index - position.x) / width;
		position.x = position.x * tileWidth;
		position.y = position.y * tileHeight;
		position.y = height * tileHeight - position.y;
		
		return position;
	}
	
	public void setPositionZ(float z) {
		// Only cells holding an instantiated tile are updated.
		foreach(Tile tile in tileList) {
			if(tile != null && tile.tileObject != null) {
				tile.setPositionZ(z);
			}
		}
	}
}
