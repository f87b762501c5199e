using UnityEngine;

namespace UnitySampleAssets.SceneUtils
{
    public class PlaceTargetWithMouse : MonoBehaviour
    {
        // A utility script to set up scenes in the third person camera sample scenes
        // Left click places this object at the clicked surface and passes it on as the target.

        public GameObject setTargetOn;
        /// <summary>
        /// Offset along the surface normal so the target sits above the hit point, not inside it.
        /// </summary>
        public float surfaceOffset = 1.5f;

        private void Update()
        {
            // Acts only on the frame the left button goes down.
            if (!Input.GetMouseButtonDown(0))
				{
					return;
				}

				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
						
				RaycastHit hitInfo;
				if (!Physics.Raycast (ray, out hitInfo))
				{
					return;
				}

				transform.position = hitInfo.point + hitInfo.normal * surfaceOffset;

				if (setTargetOn != null)
				{
					// setTargetOn needs a SetTarget receiver.
					setTargetOn.SendMessage ("SetTarget", transform);
				}

		}
	}
}
