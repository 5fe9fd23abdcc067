// Stand-in for the Spine runtime (spine-unity): skeleton animation components. Nothing is drawn here, so they only exist.
using UnityEngine;

namespace Spine
{
    public class Skeleton { }
}

namespace Spine.Unity
{
    public class SkeletonAnimator : MonoBehaviour { }

    public class SkeletonMecanim : MonoBehaviour
    {
        public void Play(string animationName, bool loop) { }
    }
}
