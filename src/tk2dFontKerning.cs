using UnityEngine;

/// <summary>
/// Kerning record
/// Can be used to adjust arbitrary letterpairs when
/// better control is required over the default spacing
/// </summary>
[System.Serializable]
public class tk2dFontKerning
{
	/// <summary>
	/// c0 and c1 name the letter pair that amount applies to.
	/// </summary>
	public int c0, c1;
	public float amount;
}
