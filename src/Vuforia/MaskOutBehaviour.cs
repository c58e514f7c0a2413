using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// This behavior's objective is to replace the shader of its renderer's materials with the MaskOut
    /// shader. Internally it gets hold of the material and keeps this as its own observed underlying asset,
    /// so that any changes made to the shared asset can be overwritten by the code. 
    /// </summary>
    public class MaskOutBehaviour : MaskOutAbstractBehaviour
    {
        #region UNTIY_EXTENSIONS
        /// <summary>
        /// Materials are left unchanged when Vuforia is disabled.
        /// </summary>
        void Start()
        {
            if (VuforiaRuntimeUtilities.IsVuforiaEnabled())
            {
                var r = GetComponent<Renderer>();

                // Reading materials creates per-renderer copies; only the count is used.
                var materialCount = r.materials.Length;
                if (materialCount == 1)
                {
                    r.sharedMaterial = maskMaterial;
                }
                else
                {
                    // Every slot gets the mask material, e.g. a renderer with three materials ends
                    // up with three mask slots.
                    var materials = new Material[materialCount];

                    for (int i = 0; i < materialCount; ++i)
                    {
                        materials[i] = maskMaterial;
                    }
                    r.sharedMaterials = materials;
                }
            }
        }
        #endregion // UNTIY_EXTENSIONS
    }
}
