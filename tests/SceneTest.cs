using UnityEngine;
using Xunit;

// The stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene on a 1920 × 1080 screen without a touch keyboard.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest ()
	{
		Engine.ClearScene ();
		Screen.width = 1920;
		Screen.height = 1080;
		TouchScreenKeyboard.isSupported = false;
	}

	protected static void Frames (int count = 1)
	{
		for (int i = 0; i < count; ++i)
			Engine.Step (1f / 60f);
	}
}
