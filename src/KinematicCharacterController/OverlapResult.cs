using UnityEngine;

namespace KinematicCharacterController
{
    /// <summary>
    /// A struct holding overlap evaluation result properties
    /// </summary>
    public struct OverlapResult
    {
        /// <summary>
        /// The direction from the collider to the overlap origin
        /// </summary>
        public Vector3    Normal;
        /// <summary>
        /// The other collider that was overlapped with
        /// </summary>
        public Collider Collider;

        /// <summary>
        /// Constructs an overlap result
        /// </summary>
        public OverlapResult(Vector3 normal, Collider collider)
        {
            // Both values are stored as given; the normal is not normalized here, so callers
            // receive whatever length they passed in.
            Normal = normal;
            Collider = collider;
        }
    }
}
