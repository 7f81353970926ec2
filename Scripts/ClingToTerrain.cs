using UnityEngine;

// Designed For setting tree, object positions on terrain

[AddComponentMenu("Terrain/Cling to Terrain")]
public class ClingToTerrain : MonoBehaviour
{
	public float terrainHeight;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// SampleHeight returns height relative to the terrain's own position, so the terrain's Y is
		// added to place the object in world space.
		terrainHeight = Terrain.activeTerrain.SampleHeight (transform.position);
		transform.position = new Vector3 (transform.position.x, terrainHeight + Terrain.activeTerrain.transform.position.y, transform.position.z);
	}
}
