/*
 * Turns a TextMeshPro into a text entry field. On devices with a touch keyboard, GetFocus opens
 * VoKeyboard and OnGUI copies its text on each GUI event until it closes, which counts as
 * confirmation. Elsewhere OnGUI reads key events itself for backspace, return and typed
 * characters. The inputText setter is the one path that updates the stored string, the displayed
 * text with its cursor bar, and VoKeyboard.text together. Update blinks the cursor while focused,
 * and Escape drops focus.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using System;

/**
 * Simple keyboard input field.
 */
[RequireComponent (typeof (TextMeshPro))]
public class KeyboardInput : Velsazo.VoBehaviour
{
	private const float kCursorFlashRate = 0.4f;

	public bool hasFocus { get; private set; }
	private TextMeshPro _text;
	public TextMeshPro text {
		get {
			if (_text == null) {
				_text = GetComponent<TextMeshPro> ();
			}

			return _text;
		}
	}
	public string textHeader = "";
	public bool showNativeTextField = false;
	public bool showCursor = true;
	private string _inputText = "";
	public string inputText {
		get {
			return _inputText;
		}
		set {
			_inputText = value;
			// Adds a bar while the cursor is in its visible phase, so text changes keep the blink
			// state.
			text.text = value + (cursorVisible ? "|" : "");
			VoKeyboard.text = value;
		}
	}
	public Action onConfirm;
	private bool cursorVisible = false;
	private float cursorTime = 0f;
	public float keyboardHeight {
		get {
			// In the editor the height is a fixed 500 while focused and 0 otherwise.
			if (Application.isEditor) {
				if (!hasFocus) {
					return 0;
				} else {
					return 500f;
				}
			} else {
				return VoKeyboard.height;
			}
		}
	}
	public float keyboardHeightTarget {
		get {
			if (Application.isEditor) {
				if (!hasFocus) {
					return 0;
				} else {
					return 500f;
				}
			} else {
				return VoKeyboard.targetHeight;
			}
		}
	}

	void OnEnable ()
	{
		VoKeyboard.showTextField = showNativeTextField;
		// Takes whatever the component already shows as the starting input, which also pushes it
		// to VoKeyboard.
		inputText = text.text;
	}

	void OnDisable ()
	{
		if (hasFocus)
			LoseFocus ();
	}

	public void GetFocus ()
	{
		if (TouchScreenKeyboard.isSupported) {
			VoKeyboard.showTextField = showNativeTextField;
			VoKeyboard.textHeader = textHeader;
			VoKeyboard.text = inputText;
			VoKeyboard.Open ();
		}
		hasFocus = true;
	}

	public void LoseFocus ()
	{
		if (TouchScreenKeyboard.isSupported) {
			VoKeyboard.Close ();
		}
		hasFocus = false;
		cursorVisible = false;
		// Rewrites the display without the cursor bar.
		text.text = inputText;
	}

	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Escape)) {
			LoseFocus();
		}
		if (hasFocus && showCursor) {
			cursorTime -= Time.deltaTime;
			if (cursorTime <= 0) {
				cursorVisible = !cursorVisible;
				text.text = inputText + (cursorVisible ? "|" : "");
				// The cursor toggles every 0.4 s, so one full on-off blink takes 0.8 s.
				cursorTime = kCursorFlashRate;
			}
		}
	}

	void OnGUI ()
	{
		if (!hasFocus) return;
		if (TouchScreenKeyboard.isSupported) {
			if (VoKeyboard.active) {
				inputText = VoKeyboard.text;
			} else {
				LoseFocus ();
				onConfirm?.Invoke ();
			}
		} else {
			var ev = Event.current;
			if (ev != null && ev.isKey) {
				if (ev.type == EventType.KeyDown && ev.keyCode == KeyCode.Backspace) {
					if (inputText.Length > 0) {
						inputText = inputText.Substring (0, inputText.Length - 1);
					}
				} else if (ev.type == EventType.KeyDown && ev.keyCode == KeyCode.Return) {
					LoseFocus ();
					onConfirm?.Invoke ();
				} else if (ev.type == EventType.KeyDown && ev.keyCode == KeyCode.None) {
					// A KeyDown with KeyCode.None carries a typed character in ev.character.
					inputText = inputText + ev.character;
				}
			}
		}
	}
}
