/*
 * Declares an empty component with no fields or behaviour of its own.
 */
using UnityEngine;

using DungeonDLL;

public class DHForwardMove : MonoBehaviour
{
}
