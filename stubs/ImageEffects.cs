// Stand-in for Unity's Standard Assets image effects (not the real ones): the two camera effects
// that thermal vision switches on and off. They draw nothing; only their enabled state counts.
namespace UnityStandardAssets.ImageEffects
{
    public class NoiseAndGrain : UnityEngine.MonoBehaviour
    {
    }

    public class DepthOfFieldDeprecated : UnityEngine.MonoBehaviour
    {
    }
}
