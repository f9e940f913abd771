// Stand-in for the bike-physics kit's chase camera: it follows the bike in the physics engine, not here.
using UnityEngine;

public class BikeCamera : MonoBehaviour
{
}
