using UnityEngine;

public class BirdController : MonoBehaviour {
	
	/// <summary>
	/// Where a level places a bird.
	/// </summary>
	public class BirdDef {
		public Vector3 position;
	}
}
