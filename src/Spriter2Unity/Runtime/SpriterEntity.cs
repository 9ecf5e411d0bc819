/*
 * Assigns SpriteMaterial to every SpriteRenderer on this object and its children, inactive ones
 * included.
 */
using UnityEngine;

namespace Spriter2Unity.Runtime
{
    public class SpriterEntity : MonoBehaviour
    {
        /// <summary>
        /// A null value here is passed unchanged to every renderer.
        /// </summary>
        public Material SpriteMaterial;

        public void ApplyMaterial()
        {
            //determine SpriteRenderer children
            var objs = gameObject.GetComponentsInChildren<SpriteRenderer>(true);

            //set own material
            foreach (var child in objs)
            {
                child.material = SpriteMaterial;
            }
        }
    }
}
