using UnityEngine;

/// <summary>
/// A single character
/// </summary>
[System.Serializable]
public class tk2dFontChar
{
	public Vector3 p0, p1; // Vertex coords for character
	public Vector3 uv0, uv1; // UV Coords for character
	public bool flipped; // flipped in texturepacker?
	/// <summary>
	/// Gradient UVs are stored per character, apart from the glyph's own uv0/uv1.
	/// </summary>
	public Vector2[] gradientUv;
	
	// X-Advance is all you need, as Y-Advance is not supported in Unity
	public float advance; // xadvance for char
}
