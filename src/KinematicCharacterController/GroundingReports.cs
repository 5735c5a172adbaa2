using UnityEngine;

namespace KinematicCharacterController
{
    /// <summary>
    /// A struct containing character grounding information
    /// </summary>
    public struct CharacterGroundingReport
    {
        /// <summary>
        /// Whether or not any ground was found at all
        /// </summary>
        public bool FoundAnyGround;
        /// <summary>
        /// Whether or not the ground that was found is stable (walkable)
        /// </summary>
        public bool IsStableOnGround;
        /// <summary>
        /// Whether or not ground snapping/depenetration (on ungrounded motion) was prevented by hitting a discontinuity
        /// </summary>
        public bool SnappingPrevented;

        /// <summary>
        /// All the normal info of the ground hit
        /// </summary>
        public Vector3 GroundNormal;
        /// <summary>
        /// Kept alongside GroundNormal and carried over by both CopyFrom methods along with it.
        /// </summary>
        public Vector3 InnerGroundNormal;
        public Vector3 OuterGroundNormal;
        /// <summary>
        /// The ground collider
        /// </summary>
        public Collider GroundCollider;
        /// <summary>
        /// The furthest point of the ground (from the character's bottom hemisphere origin)
        /// </summary>
        public Vector3 GroundPoint;

        /// <summary>
        /// Copies all info from a transient grounding report to this object
        /// </summary>
        /// <param name="transientGroundingReport"></param>
        public void CopyFrom(CharacterTransientGroundingReport transientGroundingReport)
        {
            // GroundCollider and GroundPoint have no counterpart in the transient report, so this
            // copy leaves them holding their previous values.
            FoundAnyGround = transientGroundingReport.FoundAnyGround;
            GroundNormal = transientGroundingReport.GroundNormal;
            InnerGroundNormal = transientGroundingReport.InnerGroundNormal;
            OuterGroundNormal = transientGroundingReport.OuterGroundNormal;
            IsStableOnGround = transientGroundingReport.IsStableOnGround;
            // Being a struct, CopyFrom changes only the instance it is called on; calling it on a
            // copy, such as one read from a property, leaves the original untouched.
            SnappingPrevented = transientGroundingReport.SnappingPrevented;
        }
    }

    /// <summary>
    /// A struct containing transient character grounding information
    /// </summary>
    public struct CharacterTransientGroundingReport
    {
        /// <summary>
        /// Whether or not any ground was found at all
        /// </summary>
        public bool FoundAnyGround;
        /// <summary>
        /// Whether or not the ground that was found is stable (walkable)
        /// </summary>
        public bool IsStableOnGround;
        /// <summary>
        /// Whether or not ground snapping/depenetration (on ungrounded motion) was prevented by hitting a discontinuity
        /// </summary>
        public bool SnappingPrevented;

        /// <summary>
        /// All the normal info of the ground hit
        /// </summary>
        public Vector3 GroundNormal;
        /// <summary>
        /// Mirrors the normals of the full report so the two can be copied field for field.
        /// </summary>
        public Vector3 InnerGroundNormal;
        public Vector3 OuterGroundNormal;

        /// <summary>
        /// Copies all info from a grounding report to this object
        /// </summary>
        /// <param name="groundingReport"></param>
        public void CopyFrom(CharacterGroundingReport groundingReport)
        {
            // The transient report holds only these six fields, so the ground collider and ground
            // point of the source are not carried over.
            FoundAnyGround = groundingReport.FoundAnyGround;
            GroundNormal = groundingReport.GroundNormal;
            InnerGroundNormal = groundingReport.InnerGroundNormal;
            OuterGroundNormal = groundingReport.OuterGroundNormal;
            IsStableOnGround = groundingReport.IsStableOnGround;
            SnappingPrevented = groundingReport.SnappingPrevented;
        }
    }
}
