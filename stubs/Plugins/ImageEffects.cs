// Stand-ins for the camera image effects and projector scripts (GrayscaleEffect, SpaceDistortion, FZProjector): there
// is no renderer here, so they draw nothing. The game only switches them on and off (Behaviour.enabled keeps that).
using UnityEngine;

public class GrayscaleEffect : MonoBehaviour
{
}

public class SpaceDistortion : MonoBehaviour
{
}

public class FZProjector : MonoBehaviour
{
}
