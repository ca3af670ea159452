/*
 * Holds a font's build settings: the source bitmap font, the generated tk2dFontData, the material,
 * gradient and texture options, and target resolution values.
 */
using System;
using UnityEngine;

[AddComponentMenu("2D Toolkit/Backend/tk2dFont")]
public class tk2dFont : MonoBehaviour
{
	public int gradientCount = 1;
	public int charPadX = 0;

	public UnityEngine.Object bmFont;
	public tk2dFontData data;
	public Material material;

	public int targetHeight = 640;
	public float targetOrthoSize = 1.0f;

	public bool dupeCaps = false;

	public Texture texture;
	public Texture2D gradientTexture;

	public bool flipTextureY = false;

	public bool manageMaterial = false;

}
