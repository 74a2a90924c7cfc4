/*
 * Draws editor gizmos for a list of camera way points: a small green sphere on each point and red
 * lines between neighbours. Start and Update do nothing, so the component only matters when gizmos
 * are drawn.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ZenFulcrum.Track
{
    public class CameraWaypoints : MonoBehaviour
    {
        public Color _myColor, _myColor1;
        [ExecuteInEditMode]
        public List<Transform> _wayPoints = new List<Transform>();

        void Start()
        {
        }

        void Update()
        {
        }

        //Draws a sphere on every way point and a line between neighbouring points.
        void OnDrawGizmos()
        {
            if (_wayPoints.Count > 0)
            {
                Gizmos.color = Color.green;
                foreach (Transform point in _wayPoints)
                {
                    Gizmos.DrawSphere(point.position, 0.02f);
                }
                Gizmos.color = Color.red;
                // Stopping at Count - 1 means i + 1 is always a valid index. A list with one point
                // gets a sphere but no line.
                for (int i = 0; i < _wayPoints.Count - 1; i++)
                {
                    Gizmos.DrawLine(_wayPoints[i].position, _wayPoints[i + 1].position);
                }
            }
            // This runs on every gizmo draw, even when the list is empty.
            Debug.Log("print somerhing");
        }
    }
}
