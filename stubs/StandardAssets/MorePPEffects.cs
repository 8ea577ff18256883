// Stand-in for the MorePPEffects camera image effects (not their code): renderer effects kept as
// plain components with the settings the game sets.
using UnityEngine;

namespace MorePPEffects
{
    public class LowResolution : MonoBehaviour { public int resolutionX = 320, resolutionY = 180; }
    public class Headache : MonoBehaviour { public float strength = 1f; }
    public class Waves : MonoBehaviour { public float strength = 1f; }
    public class Wiggle : MonoBehaviour { public float strength = 1f; }
}
