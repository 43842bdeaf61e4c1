/*
 * Adds an image effect to a camera that switches itself off where the system lacks image-effect
 * support. The subclass copies its four distortion parameters into the material each time
 * GetMaterial is called.
 */
using UnityEngine;

[RequireComponent (typeof(Camera))]
[AddComponentMenu("")]
public class OVRImageEffectBase : MonoBehaviour {
	public Material material;

	protected void Start () {
	    // Disable if we don't support image effects
	    if (!SystemInfo.supportsImageEffects) {
	        enabled = false;
	        return;
	    }
	}
}

[AddComponentMenu("Image Effects/OVRLensCorrection")]
public class OVRLensCorrection : OVRImageEffectBase
{
    [HideInInspector] public Vector2 _Center = new Vector2(0.5f, 0.5f);
    [HideInInspector] public Vector2 _ScaleIn = new Vector2(1.0f, 1.0f);
    [HideInInspector] public Vector2 _Scale = new Vector2(1.0f, 1.0f);
    [HideInInspector] public Vector4 _HmdWarpParam = new Vector4(1.0f, 0.0f, 0.0f, 0.0f);

	public Material GetMaterial()
	{
        // The material is updated on every call, so field changes take effect at the next
        // GetMaterial.
        material.SetVector ("_Center", _Center);
        material.SetVector ("_Scale", _Scale);
        material.SetVector ("_ScaleIn", _ScaleIn);
        material.SetVector ("_HmdWarpParam", _HmdWarpParam);

        return material;
	}
}
