/*
 * Tests KeyboardInput, a focused text field driven by the engine's simulated typing and keys.
 * Return confirms and drops focus, Backspace trims, Escape drops focus without confirming, and a
 * cursor bar blinks while focused. With a touch keyboard, focus goes through VoKeyboard. The
 * constructor focuses a new field and records the text handed to onConfirm.
 */
using UnityEngine;
using Xunit;

public class TextFieldTests : SceneTest
{
	readonly KeyboardInput field;
	string confirmed;

	public TextFieldTests ()
	{
		field = new GameObject ("Field", typeof (KeyboardInput)).GetComponent<KeyboardInput> ();
		// inputText is read when onConfirm runs, so confirmed holds the text at that moment.
		field.onConfirm = () => confirmed = field.inputText;
		field.GetFocus ();
	}

	static void Type (string text)
	{
		Input.Type (text);
		Frames ();
	}

	static void Key (KeyCode key)
	{
		Input.PressKey (key);
		Frames ();
	}

	[Fact]
	public void TypedTextIsConfirmedWithReturn ()
	{
		Type ("hi");
		Key (KeyCode.Return);

		Assert.Equal ("hi", confirmed);
		Assert.False (field.hasFocus);
		// Once focus is lost the display shows the typed text with no cursor bar.
		Assert.Equal ("hi", field.text.text);
	}

	[Fact]
	public void BackspaceRemovesTheLastCharacter_AndDoesNothingOnEmptyText ()
	{
		Type ("ab");
		Key (KeyCode.Backspace);
		Assert.Equal ("a", field.inputText);
		Key (KeyCode.Backspace);
		// The extra Backspace on empty text changes nothing and throws nothing.
		Key (KeyCode.Backspace);
		Assert.Equal ("", field.inputText);
	}

	[Fact]
	public void EscapeDropsFocusWithoutConfirming ()
	{
		Type ("x");
		Key (KeyCode.Escape);
		// Without focus, typing is ignored, so the text stays "x".
		Type ("y");

		Assert.False (field.hasFocus);
		Assert.Null (confirmed);
		Assert.Equal ("x", field.inputText);
	}

	[Fact]
	public void CursorBarBlinksEvery04SecondsWhileFocused ()
	{
		Engine.Step (0.15f);
		Assert.Equal ("|", field.text.text);
		Engine.Step (0.3f);
		Assert.Equal ("|", field.text.text);
		Engine.Step (0.15f);
		Assert.Equal ("", field.text.text);
		Engine.Step (0.4f);
		Assert.Equal ("|", field.text.text);

		// Losing focus hides the bar and stops the blinking, so it is still empty 0.4 s later.
		field.LoseFocus ();
		Engine.Step (0.4f);
		Assert.Equal ("", field.text.text);
	}

	[Fact]
	public void WithATouchKeyboardFocusGoesThroughVoKeyboard ()
	{
		field.LoseFocus ();
		// GetFocus passes textHeader on to VoKeyboard when a touch keyboard is supported.
		TouchScreenKeyboard.isSupported = true;
		field.textHeader = "Name";
		field.GetFocus ();
		Assert.Equal ("Name", VoKeyboard.textHeader);

		// VoKeyboard never reports an open keyboard, so the next OnGUI confirms.
		Frames ();
		Assert.False (field.hasFocus);
		// Nothing was typed, so the confirmed text is empty.
		Assert.Equal ("", confirmed);
	}
}
