using UnityEngine;

/// <summary>
/// Reads and writes a renderer's shader properties through a MaterialPropertyBlock, so the shared
/// material stays untouched. A block passed in is reused instead of a new one.
/// </summary>
public static class RendererExtensions
{
    public static float GetMaterialFloatValue(this Renderer renderer, string property, MaterialPropertyBlock block = null)
    {
        block = block ?? new MaterialPropertyBlock();
        renderer.GetPropertyBlock(block);
        return block.GetFloat(property);
    }

    public static void SetMaterialPropertyFloatValue(this Renderer renderer, string property, float value, MaterialPropertyBlock block = null)
    {
        block = block ?? new MaterialPropertyBlock();
        renderer.GetPropertyBlock(block);
        block.SetFloat(property, value);
        renderer.SetPropertyBlock(block);
    }

    public static void SetMaterialColorValue(this Renderer renderer, string property, Color value)
    {
        var block = new MaterialPropertyBlock();
        renderer.GetPropertyBlock(block);
        block.SetColor(property, value);
        renderer.SetPropertyBlock(block);
    }
}
