// Stand-in for Puppet2D's rig control (the 2D skeletal animation asset): only the flip flag that
// the game's enemies set; nothing is drawn.
using UnityEngine;

public class Puppet2D_GlobalControl : MonoBehaviour
{
	public bool flip;
}
