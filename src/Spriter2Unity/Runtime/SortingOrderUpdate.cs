/*
 * Copies SortingOrder onto the attached renderer's sortingOrder every frame, in edit mode as well
 * as in play.
 */
using UnityEngine;

namespace Spriter2Unity.Runtime
{
    [ExecuteInEditMode]
    public class SortingOrderUpdate : MonoBehaviour
    {
        /// <summary>
        /// The cast truncates toward zero, so 2.7 gives 2 and -1.5 gives -1.
        /// </summary>
        public float SortingOrder;
        private Renderer cachedRenderer;

        private void Start()
        {
            cachedRenderer = renderer;

            //destroy component if renderer is missing
            if (!cachedRenderer)
            {
                // Only this component is removed; the GameObject stays.
                Destroy(this);
            }
        }

        // Update is called once per frame
        private void Update()
        {
            //update sorting order dynamically
            if (cachedRenderer)
                cachedRenderer.sortingOrder = (int)SortingOrder;
        }
    }
}
