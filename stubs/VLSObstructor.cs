// Stand-in for the VLS2D light asset's obstructor component: an empty marker, as no light is
// drawn here.
using UnityEngine;

namespace PrinoDex.VLS2D
{
	public class VLSObstructor : MonoBehaviour { }
}
