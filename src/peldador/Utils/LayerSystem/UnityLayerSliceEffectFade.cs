/*
 * Supplies the base fade with color containers: every transform under this object, inactive ones
 * and itself included, that has a renderer with a material.
 */
using UnityEngine;
using System.Collections.Generic;

namespace peldador.Utils.LayerSystem
{
    public class UnityLayerSliceEffectFade : BaseLayerSliceEffectFade
    {
        protected override IColorContainer[] GetColorContainers()
        {
            List<IColorContainer> colorContainers = new List<IColorContainer>();

            foreach (Transform child in GetComponentsInChildren<Transform>(true))
            {
                if (child.renderer != null && child.renderer.material != null)
                {
                    colorContainers.Add(new GameObjectColorContainer(child.gameObject));
                }
            }

            return colorContainers.ToArray();
        }
    }
}
