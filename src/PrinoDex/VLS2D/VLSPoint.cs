/*
 * Pairs a world position with an angle. CompareTo orders points by ascending angle, so a list of
 * them can be sorted around a centre.
 */
using UnityEngine;

namespace PrinoDex.VLS2D
{
    [System.Serializable]
    public class VLSPoint : System.IComparable<VLSPoint>
    {
        [SerializeField]
        public float angle;
        [SerializeField]
        public Vector3 position = new Vector3(0, 0);

        public VLSPoint()
        {

        }

        public VLSPoint(Vector3 _position, float _angle)
        {
            position = _position;
            angle = _angle;
        }

        /// <summary>
        /// Equal angles return 0, so the order among points with the same angle is left to the
        /// sorting algorithm.
        /// </summary>
        public int CompareTo(VLSPoint other)
        {
            if (angle > other.angle)
            {
                return 1;
            }
            else if (angle < other.angle)
            {
                return -1;
            }
            return 0;
        }
    }
}
