// Stand-in for the ZenFulcrum track-physics asset (ZenFulcrum.Track): a small working replacement
// with the members this game uses. A track is straight, from its position along its forward for its
// length; a cart keeps to its track, is pushed toward the track's target speed and slowed by its
// brakes, and passes onto the next or previous track at an end, stopping where there is none.
using UnityEngine;

namespace ZenFulcrum.Track
{
    public class Track : MonoBehaviour
    {
        public class SpeedAndForce
        {
            public enum ActDirection { Forward, Backward }
            public float targetSpeed, maxForce;
            public ActDirection direction;
        }

        public SpeedAndForce acceleration = new SpeedAndForce(), brakes = new SpeedAndForce();
        public Track NextTrack, PrevTrack;
        public float length;
    }

    public class TrackCart : MonoBehaviour
    {
        public Track CurrentTrack;
        public bool cartReversed;

        void FixedUpdate()
        {
            var body = GetComponent<Rigidbody>();
            if (CurrentTrack == null || body.isKinematic) return;
            Transform line = CurrentTrack.transform;
            float along = Vector3.Dot(transform.position - line.position, line.forward);
            float speed = Vector3.Dot(body.velocity, line.forward);
            while (along > CurrentTrack.length && CurrentTrack.NextTrack != null || along < 0 && CurrentTrack.PrevTrack != null)
            {
                Vector3 point = line.position + line.forward * along;
                CurrentTrack = along > 0 ? CurrentTrack.NextTrack : CurrentTrack.PrevTrack;
                line = CurrentTrack.transform;
                along = Vector3.Dot(point - line.position, line.forward);
            }
            if (along > CurrentTrack.length || along < 0)
            {
                along = Mathf.Clamp(along, 0, CurrentTrack.length);
                speed = 0;
            }
            float sign = CurrentTrack.acceleration.direction == Track.SpeedAndForce.ActDirection.Forward ? 1 : -1;
            if (speed * sign < CurrentTrack.acceleration.targetSpeed)
                speed = sign * Mathf.Min(CurrentTrack.acceleration.targetSpeed, speed * sign + CurrentTrack.acceleration.maxForce / body.mass * Time.deltaTime);
            float brake = CurrentTrack.brakes.maxForce / body.mass * Time.deltaTime;
            speed = speed > 0 ? Mathf.Max(0, speed - brake) : Mathf.Min(0, speed + brake);
            transform.position = line.position + line.forward * along;
            transform.rotation = cartReversed ? line.rotation * Quaternion.Euler(0, 180, 0) : line.rotation;
            body.velocity = line.forward * speed;
        }
    }
}
