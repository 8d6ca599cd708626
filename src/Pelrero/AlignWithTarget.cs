/*
 * Each physics step, copies the target's world position and/or rotation onto this object, as the
 * two flags choose.
 */
namespace Pelrero
{
    using UnityEngine;

    public class AlignWithTarget : MonoBehaviour
    {
        public Transform TargetTransform;
        public bool Position = true;
        public bool Rotation = true;

        private void FixedUpdate()
        {
            // Unity's bool conversion treats a missing or destroyed target as false, so the object
            // then simply stays where it is.
            if (TargetTransform)
            {
                if (Position)
                {
                    transform.position = TargetTransform.position;
                }

                if (Rotation)
                {
                    transform.rotation = TargetTransform.rotation;
                }
            }
        }
    }
}
