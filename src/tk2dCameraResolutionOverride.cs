/// <summary>
/// Sets up camera with the resolution overrides.
/// If nothing matches, the original size of the camera
/// is preserved.
/// </summary>
[System.Serializable]
public class tk2dCameraResolutionOverride
{
	// Width & height uniquely identify an override
	public int width;
	public int height;
	
	// Scale overrides camera's initial resolution
	public float scale;
	
	// Is this resolution match?
	public bool Match(int pixelWidth, int pixelHeight)
	{
		// Both sides must match exactly, so 1920x1080 does not match 1080x1920.
		return (pixelWidth == width && pixelHeight == height);
	}
}
