// Stand-in for the camera image effects (Fisheye, FastBloom, Vignetting): their settings only, no rendering.
using UnityEngine;

public class Fisheye : MonoBehaviour
{
	public float strengthX;
}

public class FastBloom : MonoBehaviour
{
}

public class Vignetting : MonoBehaviour
{
	public float chromaticAberration;
}
