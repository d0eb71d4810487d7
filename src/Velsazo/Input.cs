#if CLIPPER
using ClipperLib;
#endif
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Vec2 = UnityEngine.Vector2;

namespace Velsazo
{
	// Active and not consumed
	[Serializable]
	public class BaseInput
	{
		public int touchID;
		public bool consumed;
		public bool active;
		public int layer;

		public bool valid { get { return active && !consumed; } }
	}

	// A finger currently moving on the screen
	[Serializable]
	public class Slide : BaseInput
	{
		public Vec2 curPos, prevPos, rootPos, startPos;
		public float lifetime;
		public bool moved; // Ever moved
		public bool flick; // Made a flick gesture
		public bool released;
		public SlideState state;
	}

	// A finger doing a thing then releasing
	[Serializable]
	public class Flick : BaseInput
	{
		public Vec2 dir;
		public Vec2 vector;
		public Vec2 startPos;
		public bool onRelease;
	}

	// A finger stationary on the screen
	[Serializable]
	public class Hold : BaseInput
	{
		public Vec2 startPos, pos;
		public float lifetime;
		public bool hasMoved; // Ever moved
		public bool firstHold; // First hold of this touch
	}

	// A finger touching the screen, optionally doing multiple taps
	[Serializable]
	public class Tap : BaseInput
	{
		public Vec2 pos;
		public int count; // Number of consecutive taps
	}

	// A single raw touch
	[Serializable]
	internal class Gesture
	{
		public bool active;
		public int touchID;
		public int layer;

		// Mouse simulation logic
		public bool mouseControlled; // Is this 'touch' controlled by the mouse?
		public bool mouseKeepAround; // This 'touch' is held and moved around
		
		public bool canFlick;
		public bool hasMoved;
		public bool hasHeld;

		public bool isNew;
		public float lifetime;
		public float holdTime;

		public Vec2 startPos;
		public Vec2 prevPos;
		public Vec2 rootPos;
		public Vec2 dir;
		public Vec2 holdPos;

		public Vec2 saveStartPos;
		public Vec2 saveCurPos;
		public float saveLifeTime;

		public bool consumed;

		public void NewTouch(Touch t)
		{
			touchID = t.fingerId;
			Reset(t.position);
			NewTouchFinish();
		}

		public void FakeNewTouch()
		{
			// Layout relies on negative touchID when doing mouse simulation
			// So instead of making up some random number, increase it one at a time for each touch, going negative
			var I = SingletonManager<VoInput>.I;
			I.numFakeTouches ++;
			touchID = -I.numFakeTouches;

			mouseControlled = true;
			mouseKeepAround = false;

			Reset(Input.mousePosition);
			NewTouchFinish();
		}

		public void NewTouchFinish()
		{
			layer = VoInput.DefaultLayer;
			prevPos = startPos;
			saveCurPos = startPos;
			saveStartPos = startPos;
			saveLifeTime = 0;
			isNew = true;
			consumed = false;
		}

		public void Reset(Vec2 curPos)
		{
			active = true;
			holdPos = curPos;
			startPos = curPos;
			rootPos = curPos;
			canFlick = false;
			hasMoved = false;
			hasHeld = false;
			lifetime = 0;
			holdTime = 0;

			dir = Vec2.zero;
		}

		public void Tick(Vec2 curPos, bool released=false)
		{
			if (!consumed)
			{
				float scrSz = Mathf.Max(Screen.width, Screen.height);
				var deltaDir = curPos - prevPos;
				var delta = rootPos - curPos;
				var save = rootPos;
				var saveHasHeld = hasHeld;

				saveCurPos = curPos;
				saveLifeTime += Time.deltaTime;
				lifetime += Time.deltaTime;

				{
					var I = SingletonManager<VoInput>.I;
					var v = (Slide)I.AddTouch(I.slides);
					v.touchID = touchID;
					v.layer = layer;
					v.curPos = curPos;
					v.prevPos = prevPos;
					v.rootPos = rootPos;
					v.startPos = saveStartPos;
					v.lifetime = lifetime;
					v.moved = hasMoved;
					v.flick = DoesPassFlickThreshold();
					v.state = released ? SlideState.RELEASED : isNew ? SlideState.NEW : SlideState.HELD;
				}
				
				prevPos = curPos;
				isNew = false;

				// Are we holding still?
				var holdDelta = curPos - holdPos;
				if (holdDelta.magnitude <= VoInput.HoldDist * scrSz)
				{
					holdTime += Time.deltaTime;

					// Is this a hold?
					if (holdTime > VoInput.HoldTime)
					{
						// Fire off a hold this frame
						var I = SingletonManager<VoInput>.I;
						var h = (Hold)I.AddTouch(I.holds);
						h.touchID = touchID;
						h.layer = layer;
						h.pos = curPos;
						h.startPos = saveStartPos;
						h.lifetime = holdTime;
						h.hasMoved = hasMoved;
						h.firstHold = !hasHeld;
						return;
					}
				}
				else
				{
					if (holdTime >= VoInput.HoldTime)
						hasHeld = true;

					holdPos = curPos;
					holdTime = 0;
					hasMoved = true;

					// Past flick threshold?
					if ((curPos - rootPos).magnitude > (0.2f * scrSz))
						canFlick = true;
				}
			
				if (!released)
				{
					if (dir.sqrMagnitude == 0)
						dir = deltaDir.normalized;
					// Returned to start
					else if (Vec2.Dot(deltaDir, dir) < 0)
					{
						End(false);
						Reset(curPos);
						canFlick = true;
						rootPos = save;
						hasMoved = true;
						hasHeld = saveHasHeld;
						return;
					}

					// Only adjust rootPos by x/y when it's that direction this frame
					if (Mathf.Sign(deltaDir[0]) == Mathf.Sign(delta[0]) && Mathf.Abs(deltaDir[0]) > 0)
						rootPos[0] = Mathf.Lerp(rootPos[0], curPos[0], 6 * Time.deltaTime);

					if (Mathf.Sign(deltaDir[1]) == Mathf.Sign(delta[1]) && Mathf.Abs(deltaDir[1]) > 0)
						rootPos[1] = Mathf.Lerp(rootPos[1], curPos[1], 6 * Time.deltaTime);

					End(false);
				}
			}
		}

		public void ReTick()
		{
			Tick(prevPos, false);
		}

		public void End(bool released)
		{
			var tmpTouchID = touchID;
			if (released)
			{
				if (touchID < 0)
					SingletonManager<VoInput>.I.numFakeTouches --;
				active = false;
				touchID = 0;
			}

			if (!consumed)
			{
				float scrSz = Mathf.Max(Screen.width, Screen.height);

				// Flick?
				if ((canFlick || released) && dir.sqrMagnitude > 0 && DoesPassFlickThreshold())
				{
					var flickDir = saveCurPos - startPos;
					var I = SingletonManager<VoInput>.I;
					var v = (Flick)I.AddTouch(I.flicks);
					v.vector = flickDir / Mathf.Max(lifetime, Time.deltaTime);
					v.dir = flickDir.normalized;
					v.onRelease = released;
					v.startPos = startPos;
					v.touchID = tmpTouchID;
					v.layer = layer;

					canFlick = false;
					return;
				}
				
				// Tap?
				if (released && saveLifeTime < VoInput.TapTime)
				{
					float dist = (saveStartPos - saveCurPos).magnitude / scrSz;
					float tapTimeDelta = Time.time - SingletonManager<VoInput>.I.lastTapTime;
					float tapDistDelta = (saveCurPos - SingletonManager<VoInput>.I.lastTapPos).magnitude / scrSz;
					if (dist < VoInput.TapDist)
					{
						var I = SingletonManager<VoInput>.I;
						var v = (Tap)I.AddTouch(I.taps);
						v.touchID = tmpTouchID;
						v.layer = layer;
						v.pos = saveCurPos;

						if (tapTimeDelta < VoInput.DoubleTapTime && tapDistDelta < VoInput.DoubleTapDist)
							v.count = SingletonManager<VoInput>.I.lastTapCount + 1;
						else
							v.count = 1;

						SingletonManager<VoInput>.I.lastTapTime = Time.time;
						SingletonManager<VoInput>.I.lastTapPos = v.pos;
						SingletonManager<VoInput>.I.lastTapCount = v.count;
					}
				}
			}
		}

		public bool DoesPassFlickThreshold()
		{
			if (dir.sqrMagnitude == 0)
				return false;

			float scrSz = Mathf.Max(Screen.width, Screen.height);
			Vec2 flickDir = (saveCurPos - startPos) / scrSz;
			float dist = flickDir.magnitude;
			float speed = dist / lifetime;
			float minDist = 0.02f;
			float minSpeed = 1.739f * dist + 0.1f;

			return dist >= minDist && speed >= minSpeed;
		}
	}

	// A convenience wrapper around all the touches (which are stored by VoInput)
	// It will exclude touches that are not active, or consumed, or are not on the right layer
	public class TouchArray
	{
		BaseInput[] inputs;
		int size;
		int layer;
		bool getAll;

		public TouchArray()
		{
		}

		public TouchArray(BaseInput[] _inputs, int _layer=VoInput.DefaultLayer)
		{
			SetInputs(_inputs, _layer, false);
		}

		public void SetInputs(BaseInput[] _inputs, int _layer, bool _getAll)
		{
			inputs = _inputs;
			layer = _layer;
			getAll = _getAll;
			size = 0;

			for (int i = 0; i < VoInput.MaxTouches; i ++)
			{
				if (inputs[i].active)
				{
					if (getAll || inputs[i].layer == layer)
					{
						if (!inputs[i].consumed)
							size ++;
					}
				}
			}
		}

		// How many touches are available?
		public int Count()
		{
			return size;
		}

		// Get a touch by index as type T
		public T Get<T>(int idx) where T:BaseInput
		{
			return (T)Get(idx);
		}

		// Generic get returns BaseInput
		public BaseInput Get(int idx)
		{
			int n = 0;

			for (int i = 0; i < VoInput.MaxTouches; i ++)
			{
				if (inputs[i].active)
				{
					if (getAll || inputs[i].layer == layer)
					{
						if (!inputs[i].consumed)
						{
							if (n == idx)
								return inputs[i];
							else
								n ++;
						}
					}
				}
			}

			return null;
		}

		// Get a touch by touchID rather than index
		public T GetByTouchID<T>(int touchID) where T:BaseInput
		{
			for (int i = 0; i < VoInput.MaxTouches; i ++)
			{
				if (inputs[i].active)
				{
					if (getAll || inputs[i].layer == layer)
					{
						if (!inputs[i].consumed && inputs[i].touchID == touchID)
							return inputs[i] as T;
					}
				}
			}

			return null;
		}
	}

	// This should be placed on any canvas that wants to clip/block touches behind it
	[RequireComponent(typeof(Canvas))]
	public class VoCanvas : MonoBehaviour
	{
		public static List<VoCanvas> allCanvases = new List<VoCanvas>();

		private GraphicRaycaster _raycaster;

		protected GraphicRaycaster raycaster
		{
			get
			{
				if (_raycaster == null)
					_raycaster = GetComponent<GraphicRaycaster>();

				return _raycaster;
			}
		}

		void OnEnable()
		{
			allCanvases.Add(this);
		}

		void OnDisable()
		{
			allCanvases.Remove(this);
		}

		public static bool RaycastScreenPos(Vec2 screenPos)
		{
			if (allCanvases.Count > 0)
			{
				var ped = new PointerEventData(EventSystem.current);
				ped.position = screenPos;

				foreach (var it in allCanvases)
				{
					var results = new List<RaycastResult>();
					it.raycaster.Raycast(ped, results);
					if (results.Count > 0)
						return true;
				}
			}

			return false;
		}
	}
}
