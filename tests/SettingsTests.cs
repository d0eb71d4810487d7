/*
 * Tests SettingsManager, which loads the Tweaks asset from Resources/Settings under the test
 * output folder and tries again after a missing file. Also checks defaults on the settings assets
 * and the inspector attributes on fields.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class SettingsTests : SceneTest
{
	[Fact]
	public void TweaksLoadFromTheSettingsAsset_AllSettingsNamesTheOthers ()
	{
		var tweaks = SettingsManager.I.Tweaks;
		Assert.Equal ("Tweaks", tweaks.name);
		Assert.False (tweaks.testSetting);
		Assert.Equal (new [] { "Tools", "Build" }, SettingsManager.AllSettings);
	}

	[Fact]
	public void MissingTweaksAssetGivesNull_AndIsTriedAgain ()
	{
		var file = Path.Combine (AppContext.BaseDirectory, "Resources", "Settings", "Tweaks.asset");
		// The asset is moved back in finally so that other tests still find it; the non-null load
		// afterwards shows that a failed load is not kept.
		File.Move (file, file + ".away");
		try {
			Assert.Null (SettingsManager.I.Tweaks);
		} finally {
			File.Move (file + ".away", file);
		}
		Assert.NotNull (SettingsManager.I.Tweaks);
	}

	[Fact]
	public void SettingsAssetsAndAttributesHoldTheirValues ()
	{
		var build = ScriptableObject.CreateInstance<BuildSettings> ();
		Assert.Equal (BuildType.DEFAULT, build.type);
		Assert.Equal (BuildVariant.NORMAL, build.variant);
		Assert.Equal ("colorVertexes", typeof (MeshGenerator).GetField ("color").GetCustomAttribute<ShowIfBoolAttribute> ().ConditionalSourceField);
		// NonPublic binding is needed because _sortingLayer is private.
		Assert.NotNull (typeof (RenderOrder).GetField ("_sortingLayer", BindingFlags.Instance | BindingFlags.NonPublic).GetCustomAttribute<SortingLayerAttribute> ());
	}
}
