// Stand-in for the ZenFulcrum track asset: a target speed and the force used to reach it, as plain
// values (the cart's physics is the engine's, not rebuilt).
namespace ZenFulcrum.Track
{
    public class SpeedAndForce
    {
        public float targetSpeed, maxForce;
    }
}
