/*
 * Holds an AI train still for four seconds: Start zeroes the acceleration and brake settings on
 * the child TrackCart's current track, then schedules StartTrain, which sets all four to 300.
 */
using UnityEngine;
using ZenFulcrum.Track;

namespace ZenFulcrum.Track
{
    public class AiTrainSpeed : MonoBehaviour
    {

        void Start()
        {
            StopTrain();
            // Invoke finds the method by name, so renaming StartTrain silently cancels the delayed
            // start.
            Invoke("StartTrain", 4f);
        }

        private void StopTrain()
        {
            this.GetComponentInChildren<TrackCart>().CurrentTrack.acceleration.targetSpeed = 0;
            this.GetComponentInChildren<TrackCart>().CurrentTrack.acceleration.maxForce = 0;
            this.GetComponentInChildren<TrackCart>().CurrentTrack.brakes.targetSpeed = 0;
            this.GetComponentInChildren<TrackCart>().CurrentTrack.brakes.maxForce = 0;
        }

        private void StartTrain()
        {
            // These values go to whichever track the cart is on when the call runs, not
            // necessarily the one zeroed earlier.
            this.GetComponentInChildren<TrackCart>().CurrentTrack.acceleration.targetSpeed = 300;
            this.GetComponentInChildren<TrackCart>().CurrentTrack.acceleration.maxForce = 300;
            this.GetComponentInChildren<TrackCart>().CurrentTrack.brakes.targetSpeed = 300;
            this.GetComponentInChildren<TrackCart>().CurrentTrack.brakes.maxForce = 300;

        }

    }
}
