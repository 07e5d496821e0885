// Stand-in for tk2d's tk2dAnimatedSprite: Play(clip) records the clip now playing; nothing is drawn.
using UnityEngine;

public class tk2dAnimatedSprite : MonoBehaviour
{
	// The clip last asked for with Play, or null before any.
	public string CurrentClipName { get; private set; }

	public void Play(string name)
	{
		CurrentClipName = name;
	}
}
