// Stand-in for the ZenFulcrum track asset: a track piece with its acceleration and brakes.
using UnityEngine;

namespace ZenFulcrum.Track
{
    public class Track : MonoBehaviour
    {
        public SpeedAndForce acceleration = new SpeedAndForce();
        public SpeedAndForce brakes = new SpeedAndForce();
    }
}
