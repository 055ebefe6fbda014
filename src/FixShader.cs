/*
 * Re-resolves the shader of every material on this object's child mesh and skinned-mesh renderers
 * when the component starts, giving each material the shader Shader.Find returns for the name it
 * already had.
 */
using UnityEngine;
using System.Collections.Generic;
using DataProperty;

/// <summary>
/// 修复显示模型shader
/// </summary>
public class FixShader : MonoBehaviour {
    /// <summary>
    /// Parallel to shaders: entry i of each list describes the same material.
    /// </summary>
    private List<Material> materials;
    private List<string> shaders;

    void Start() {
        materials = new List<Material>();
        shaders = new List<string>(6);
        // 保存模型材质
        var meshRenderers = GetComponentsInChildren<MeshRenderer>();
        int count = meshRenderers.Length;
        for (int i = 0; i < count; i++) {
            int mCount = meshRenderers[i].materials.Length;
            for (int m = 0; m < mCount; m++) {
                Material mat = meshRenderers[i].materials[m];
                materials.Add(mat);
                shaders.Add(mat.shader.name);
            }
        }
        var skinnedMeshRenderers = GetComponentsInChildren<SkinnedMeshRenderer>();
        count = skinnedMeshRenderers.Length;
        for (int i = 0; i < count; i++) {
            int mCount = skinnedMeshRenderers[i].materials.Length;
            for (int m = 0; m < mCount; m++) {
                Material mat = skinnedMeshRenderers[i].materials[m];
                materials.Add(mat);
                shaders.Add(mat.shader.name);
            }
        }

        // 修改受影响的shader
        for (int i = 0; i < materials.Count; i++) {
            // Lookup is by name only, so a material keeps its shader's name but gets whatever
            // shader that name resolves to at run time.
            materials[i].shader = Shader.Find(shaders[i]);
        }
    }
}
