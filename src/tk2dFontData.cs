/*
 * Holds serialized runtime font data: line height, the glyph array, kerning pairs, and material
 * and gradient settings.
 */
using System;
using UnityEngine;

[Serializable]
public class tk2dFontKerning
{
	/// <summary>
	/// c0 and c1 are the two characters of a kerning pair, and amount is the spacing adjustment
	/// between them.
	/// </summary>
	public int c0;
	public int c1;
	public float amount;
}

[AddComponentMenu("2D Toolkit/Backend/tk2dFontData")]
public class tk2dFontData : MonoBehaviour
{
	public float lineHeight;
	public tk2dFontChar[] chars;
	public tk2dFontKerning[] kerning;
	public float largestWidth = 0.0f;

	public Material material;
	public Texture2D gradientTexture;
	public int gradientCount = 1;
	public bool textureGradients = false;
}
