using UnityEngine;

/// <summary>
/// A tile of a TileMap and the object spawned for it.
/// </summary>
public class Tile {
	
	public GameObject tileObject;
	
	public void setPositionZ(float z) {
		Vector3 position = tileObject.transform.position;
		position.z = z;
		tileObject.transform.position = position;
	}
}
