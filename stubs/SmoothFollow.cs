// Stand-in for the Standard Assets camera script SmoothFollow: each frame its object moves to its target's
// position, without smoothing.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class SmoothFollow : MonoBehaviour
    {
        public Transform target;

        void Update()
        {
            if (target != null) transform.position = target.position;
        }
    }
}
