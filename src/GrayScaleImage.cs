/*
 * A UI Image that always draws with one lazily created material, built from the shader found under
 * UI/Grayscale; SetMode sets that material's gray switch and stencil comparison, and can also set
 * the image's alpha.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GrayScaleImage : Image
{
	private Shader m_GSShader;
	private Material m_GSMaterial;

	[SerializeField] private bool m_Grayscale = true;

	private Shader GSShader
	{
		get { return m_GSShader ?? (m_GSShader = Shader.Find("UI/Grayscale")); }
	}

	private Material GSMaterial
	{
		get { return m_GSMaterial ?? (m_GSMaterial = new Material(GSShader)); }
	}

	public bool IsGrayscale
	{
		get { return m_Grayscale; }
	}

	/// <summary>
	/// Ignores baseMaterial and returns the grayscale material on every call.
	/// </summary>
	public override Material GetModifiedMaterial(Material baseMaterial)
	{
		return GSMaterial;
	}

	public void SetMode(bool grayscale, float alpha = 1f, StencilComparison comparison = StencilComparison.Never)
	{
		m_Grayscale = grayscale;
		GSMaterial.SetFloat("_GraySwitch", grayscale ? 1f : 0f);
		GSMaterial.SetFloat("_StencilComp", (float)comparison);

		if (color.a != alpha) color = new Color(color.r, color.g, color.b, alpha);
	}
}
