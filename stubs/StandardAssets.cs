// Stand-in for Unity's standard assets (the aeroplane controller and cross-platform input), which are
// not in the project: only what src/ names.
namespace UnityStandardAssets.Vehicles.Aeroplane {

	public class AeroplaneController : UnityEngine.MonoBehaviour {
		// Whether the flight allows a revive; it does until the game says otherwise.
		public static bool isRevive = true;
	}
}

namespace UnityStandardAssets.CrossPlatformInput {
}
