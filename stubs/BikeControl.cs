// Stand-in for the bike-physics kit's bike controller: riding needs the physics engine, so only
// the values the game sets are here.
using UnityEngine;

public class BikeControl : MonoBehaviour
{
    public bool activeControl;
    public float powerShift;
}
