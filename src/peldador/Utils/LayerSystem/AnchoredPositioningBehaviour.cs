using UnityEngine;

namespace peldador.Utils.LayerSystem
{
    /// <summary>
    /// Keeps an object at a point of the screen, whatever the screen size: the layer commits it
    /// when the layer is added.
    /// </summary>
    public class AnchoredPositioningBehaviour : MonoBehaviour
    {
        /// <summary>
        /// The screen point, from (0, 0) at the bottom left to (1, 1) at the top right.
        /// </summary>
        [SerializeField]
        private Vector2 _anchor = new Vector2(0.5f, 0.5f);

        /// <summary>
        /// Pixels added to the anchored point.
        /// </summary>
        [SerializeField]
        private Vector2 _pixelOffset;

        /// <summary>
        /// Places the object at the anchor plus the offset, around the position of the layer's
        /// camera; z is kept.
        /// </summary>
        public void Commit()
        {
            Vector3 cameraPosition = gameObject.GetParentCamera().transform.position;
            float x = cameraPosition.x + (_anchor.x - 0.5f) * LayerManager.NormalizedScreenWidth + _pixelOffset.x * LayerManager.ScreenWidthNormalizer;
            float y = cameraPosition.y + (_anchor.y - 0.5f) * LayerManager.NormalizedScreenHeight + _pixelOffset.y * LayerManager.ScreenHeightNormalizer;
            transform.position = new Vector3(x, y, transform.position.z);
        }
    }
}
