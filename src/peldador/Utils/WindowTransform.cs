/*
 * Positions an object by window pixel coordinates with the origin at the top left, converting to
 * and from Unity screen space, whose origin is at the bottom left. The object keeps its own z. It
 * uses the assigned camera, or Camera.main when none is assigned.
 */
using UnityEngine;

namespace peldador.Utils 
{
    public class WindowTransform : MonoBehaviour
    {
        [SerializeField]
        private Vector2 _windowPosition;

        [SerializeField]
        private Camera _camera;

        private Camera CurrentCamera
        {
            get
            {
                if (_camera == null)
                {
                    return Camera.main;	
                }
                return _camera;	
            }
        }

        public Vector3 WindowPosition
        {
            get
            {
                // The stored Vector2 comes back with z = 0, and the setter drops any z it is
                // given.
                return _windowPosition;
            }
            set
            {
                _windowPosition = value;
                SetCorrectPosition();
            }
        }

        public void CalculateCurrentWindowPosition()
        {    
            _windowPosition = AdjustWindowPositionToCommonOrigin(CurrentCamera.WorldToScreenPoint(transform.position));
        }

        /// <summary>
        /// Editor changes to the inspector fields move the object immediately.
        /// </summary>
        void OnValidate()
        {
            SetCorrectPosition();
        }

        /// <summary>
        /// Flipping y is its own inverse. With pixelHeight 1080, a window y of 100 maps to screen y
        /// 980 and back again.
        /// </summary>
        private Vector2 AdjustWindowPositionToCommonOrigin(Vector2 windowPosition)
        {
            //Calculating the correct y value
            return new Vector2(windowPosition.x,	
                               CurrentCamera.pixelHeight - windowPosition.y);	
        }

        private void SetCorrectPosition()
        {
            Vector3 worldPos = CurrentCamera.ScreenToWorldPoint(AdjustWindowPositionToCommonOrigin(WindowPosition));
            // Only x and y come from the camera, so the depth set on the transform is preserved.
            transform.position = new Vector3(worldPos.x, worldPos.y, transform.position.z);	
        }
    }
}
