/*
 * Records one ray hit; sqrDist starts at infinity until a nearer hit replaces it.
 */
using UnityEngine;

namespace PrinoDex.VLS2D
{
    public class VLSRayHit
    {
        public VLSObstructor obstructor;
        public Vector3 point = Vector3.zero;
        public Vector2 direction = Vector3.zero;
        public float sqrDist = Mathf.Infinity;
    }
}
