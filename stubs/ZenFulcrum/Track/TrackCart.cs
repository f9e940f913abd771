// Stand-in for the ZenFulcrum track asset: a cart on its current track piece.
using UnityEngine;

namespace ZenFulcrum.Track
{
    public class TrackCart : MonoBehaviour
    {
        public Track CurrentTrack;
    }
}
