/*
 * Scene-free tests of small helpers: string capitalising and enum parsing, HashVector's rounded
 * equality and hashing, PolyTree counting and clearing, DoublePoint built from IntPoint, and the
 * clipboard and keyboard bridges.
 */
using System;
using System.Collections.Generic;
using ClipperLib;
using UnityEngine;
using Velsazo;
using Xunit;

public class HelperTests
{
	[Fact]
	public void CapitalizeUppercasesTheFirstCharacterOnly ()
	{
		Assert.Equal ("Boat race", StringUtils.Capitalize ("boat race"));
		// Null gives an empty string rather than throwing.
		Assert.Equal ("", StringUtils.Capitalize (null));
	}

	[Fact]
	public void ToEnumParsesANameAndNamesAnUnknownOneWithTheEnum ()
	{
		Assert.Equal (SlideState.HELD, StringUtils.ToEnum<SlideState> ("HELD"));
		// An unknown name throws a plain Exception whose message names both the value and the enum
		// type.
		var e = Assert.Throws<Exception> (() => StringUtils.ToEnum<SlideState> ("GONE"));
		Assert.Equal ("No such enum GONE found in SlideState", e.Message);
	}

	[Fact]
	public void HashVectorKeysPointsThatRoundAlikeAsEqual ()
	{
		// By default 1.2344 and 1.2341 both round to 1.234 and match, while 1.2351 rounds to 1.235
		// and does not.
		var keys = new Dictionary<HashVector, int> { [new HashVector (new Vector2 (1.2344f, 5))] = 1 };
		Assert.True (keys.ContainsKey (new HashVector (new Vector2 (1.2341f, 5))));
		Assert.False (keys.ContainsKey (new HashVector (new Vector2 (1.2351f, 5))));
		// The second argument changes how finely points are told apart: with 10 this same pair
		// differs, and with 0.1 the point 1.2344 matches 1.23.
		Assert.False (new HashVector (new Vector2 (1.2344f, 5), 10) == new HashVector (new Vector2 (1.2341f, 5), 10));
		Assert.True (new HashVector (new Vector2 (1.2344f, 5), 0.1f).Equals (new Vector2 (1.23f, 5)));

		// (0, 0) and (1, 33) thousandths share a pair hash but are different points.
		var origin = new HashVector (Vector2.zero);
		var other = new HashVector (new Vector2 (0.001f, 0.033f));
		// A shared hash only puts both points in the same bucket; equality still compares the
		// rounded coordinates, so the dictionary keeps them apart.
		Assert.Equal (origin.GetHashCode (), other.GetHashCode ());
		Assert.False (origin == other);
		Assert.False (origin.Equals (other.vector));
		Assert.False (new Dictionary<HashVector, int> { [origin] = 1 }.ContainsKey (other));
	}

	[Fact]
	public void PolyTreeTotalLeavesOutAHiddenOuterPolygon_ClearEmptiesIt ()
	{
		var tree = new PolyTree ();
		Assert.Null (tree.GetFirst ());
		PolyNode outer = new PolyNode (), inner = new PolyNode ();
		tree.m_AllPolys.AddRange (new [] { outer, inner });
		tree.m_Childs.Add (inner);
		Assert.Same (inner, tree.GetFirst ());
		// Total is 1 while outer is listed in m_AllPolys but not among the children, and 2 once it
		// is inserted as the first child.
		Assert.Equal (1, tree.Total);
		tree.m_Childs.Insert (0, outer);
		Assert.Equal (2, tree.Total);

		tree.Clear ();
		Assert.Null (tree.GetFirst ());
		Assert.Equal (0, tree.Total);
		// The integer coordinates carry over into doubles, sign included.
		var point = new DoublePoint (new IntPoint { X = 3, Y = -4 });
		Assert.Equal ((3.0, -4.0), (point.X, point.Y));
	}

	[Fact]
	public void PlatformBridgesStoreAndEchoValues_CopyToClipboardIsLogged ()
	{
		string logged = null;
		Application.LogCallback log = (message, stack, type) => logged = message;
		Application.logMessageReceived += log;
		// CopyToClipboard reports the text through the log, which the handler captures before it
		// is detached.
		VoBinding.CopyToClipboard ("abc");
		Application.logMessageReceived -= log;
		Assert.Equal ("Copied to clipboard: abc", logged);

		VoKeyboard.showTextField = true;
		Assert.True (VoKeyboard.showTextField);
		// showTextField keeps what is set, but text reads back as empty whatever was assigned.
		VoKeyboard.text = "typed";
		Assert.Equal ("", VoKeyboard.text);
	}
}
