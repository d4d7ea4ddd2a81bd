using UnityEngine;

/// <summary>
/// Use a separate camera for different scales in the scene.
/// Set near/far clip to isolate layers to certain scale bound.
/// Then stitch cameras with various depth & CullByNearPlane setting.
/// </summary>

public class CameraLayerCulling : MonoBehaviour
{

	private Camera _camera;

	/// <summary>
	/// Each value must equal the layer index in the project's layer settings, because it indexes
	/// distances directly.
	/// </summary>
	public enum LayerName
	{//to make it easier to configure layerCullDistance, name certain layer specifically
		EnvProps = 19,
		EnvBuildings = 20,
		EnvFillers = 21,
		EnvSmallProps = 22,
		EnvRoads = 23,
		EnvPointLights = 25
	}

	public float EnvPropsDistance = 100f;
	public float EnvBuildingsDistance = 100f;
	public float EnvFillersDistance = 100f;
	public float EnvSmallPropsDistance = 100f;
	public float EnvRoadsDistance = 100f;
	public float EnvPointLightsDistance = 100f;


	/// <summary>
	/// Unity has 32 layers. An entry of 0 makes that layer fall back to the camera's far clip
	/// plane.
	/// </summary>
	private float[] distances = new float[32];//must have 32 elements

	// Use this for initialization
	void Start () {
		_camera = GetComponent<Camera>();

		distances[(int)(LayerName.EnvProps)]		= EnvPropsDistance;
		distances[(int)(LayerName.EnvBuildings)]	= EnvBuildingsDistance;
		distances[(int)(LayerName.EnvFillers)]		= EnvFillersDistance;
		distances[(int)(LayerName.EnvSmallProps)]	= EnvSmallPropsDistance;
		distances[(int)(LayerName.EnvRoads)]	= EnvRoadsDistance;
		distances[(int)(LayerName.EnvPointLights)]	= EnvPointLightsDistance;
		// Distances are applied only here, so Inspector changes after Start have no effect.
		_camera.layerCullDistances = distances;
		
		// Spherical distance doesn't change as the camera turns, so objects don't pop in and out
		// when it rotates.
		_camera.layerCullSpherical = true;//let distance represent sphere radius
	}
}
