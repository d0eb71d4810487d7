/*
 * Turns Unity touches, and on desktop or in the editor the mouse, into a fixed pool of 16 Gesture
 * trackers, and exposes pools of flicks, slides, holds and taps that callers query by layer or
 * touch ID. At the start of each Update, Clear marks every output slot inactive and unconsumed on
 * the default layer. Update then ends gestures whose finger has vanished and feeds each current
 * touch to its gesture, claiming a free slot for a new finger that is not over a UI canvas.
 * Gestures persist across frames, while the output slots are reset every frame. Consume and
 * SetLayer spread a claim or a layer change to every gesture and output slot that shares a touch
 * ID.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Velsazo
{
    public sealed class VoInput : SingletonManager<VoInput>
    {
        /// <summary>
        /// Sizes all five pools: at most this many fingers or fake mouse touches are tracked at
        /// once, and AddTouch returns null when its pool is full.
        /// </summary>
        public const int MaxTouches = 16;

        public const float TapTime = 0.5f;
        public const float TapDist = 0.04f;

        public const float DoubleTapTime = 0.35f;
        public const float DoubleTapDist = 0.08f;

        public const float HoldTime = 0.2f;
        public const float HoldDist = 0.02f;

        /// <summary>
        /// Besides marking no touch, this value is the wildcard layer: when it is passed as
        /// onLayer, the query helpers skip layer filtering, which is how the AnyLayer getters work.
        /// </summary>
        public const int InvalidTouchId = -1000000;

        /// <summary>
        /// Clear and AddTouch reset output slots to this layer, and the plain getters default to
        /// it, so an input moved with SetLayer drops out of them.
        /// </summary>
        public const int DefaultLayer = -1000;

        private Gesture[] gestures;

        public Flick[] flicks { get; private set; }
        public Slide[] slides { get; private set; }
        public Hold[] holds { get; private set;  }
        public Tap[] taps { get; private set;  }

        public int lastTapCount  { get; set; }
        public float lastTapTime  { get; set; }
        public Vector2 lastTapPos  { get; set; }

        public int numFakeTouches { get; set; }

        /// <summary>
        /// Each input kind gets the same getters: default layer, any layer through the wildcard ID,
        /// and first match; slides can also be looked up by touch ID.
        /// </summary>
        public List<Flick> GetFlicks(int layer = DefaultLayer) { return GetValidInputList<Flick>(flicks, layer); }
        public List<Flick> GetFlicksAnyLayer() { return GetValidInputList<Flick>(flicks, InvalidTouchId); }
        public Flick GetSingleFlick(int layer = DefaultLayer) { return GetValidInput<Flick>(flicks, layer); }

        public List<Slide> GetSlides(int layer = DefaultLayer) { return GetValidInputList<Slide>(slides, layer); }
        public List<Slide> GetSlidesAnyLayer() { return GetValidInputList<Slide>(slides, InvalidTouchId); }
        public Slide GetSingleSlide(int layer = DefaultLayer) { return GetValidInput<Slide>(slides, layer); }
        public Slide GetSlide(int touchID) { return GetValidInputById<Slide>(slides, touchID); }

        public List<Hold> GetHolds(int layer = DefaultLayer) { return GetValidInputList<Hold>(holds, layer); }
        public List<Hold> GetHoldsAnyLayer() { return GetValidInputList<Hold>(holds, InvalidTouchId); }
        public Hold GetSingleHold(int layer = DefaultLayer) { return GetValidInput<Hold>(holds, layer); }

        public List<Tap> GetTaps(int layer = DefaultLayer) { return GetValidInputList<Tap>(taps, layer); }
        public List<Tap> GetTapsAnyLayer() { return GetValidInputList<Tap>(taps, InvalidTouchId); }
        public Tap GetSingleTap(int layer = DefaultLayer) { return GetValidInput<Tap>(taps, layer); }

        /// <summary>
        /// Collects every valid input on onLayer into a new list in slot order; an empty list,
        /// never null, comes back when nothing matches. The typed pools arrive as BaseInput[]
        /// through array covariance, so the as T cast recovers each element's real type.
        /// </summary>
        List<T> GetValidInputList<T>(BaseInput[] array, int onLayer = InvalidTouchId) where T : BaseInput
        {
            List<T> found = new List<T>();
            foreach (var input in array)
            {
                if (input.valid && (onLayer==InvalidTouchId || input.layer == onLayer))
                    found.Add(input as T);
            }

            return found;
        }

        /// <summary>
        /// Same filter, but it returns the first match by slot index or null; when several inputs
        /// share the layer, slot order alone decides which is the single one.
        /// </summary>
        T GetValidInput<T>(BaseInput[] array, int onLayer = InvalidTouchId) where T : BaseInput
        {
            foreach (var input in array)
            {
                if (input.valid && (onLayer == InvalidTouchId || input.layer == onLayer))
                    return input as T;
            }

            return null;
        }

        /// <summary>
        /// Matches on touch ID only, whatever the layer.
        /// </summary>
        T GetValidInputById<T>(BaseInput[] array, int touchID) where T : BaseInput
        {
            foreach (var input in array)
            {
                if (input.valid && input.touchID == touchID)
                    return input as T;
            }

            return null;
        }

        /// <summary>
        /// Allocates fresh pools on every enable, so slot objects that callers held from before a
        /// disable and re-enable are no longer the ones being updated.
        /// </summary>
        public void OnEnable()
        {
            flicks = new Flick[MaxTouches];
            slides = new Slide[MaxTouches];
            holds = new Hold[MaxTouches];
            taps = new Tap[MaxTouches];
            gestures = new Gesture[MaxTouches];

            for (int i = 0; i < MaxTouches; ++i)
            {
                flicks[i] = new Flick();
                slides[i] = new Slide();
                holds[i] = new Hold();
                taps[i] = new Tap();
                gestures[i] = new Gesture();
            }

            Clear();
        }

        /// <summary>
        /// Resets only the four output pools; gestures keep their own consumed and layer flags from
        /// frame to frame.
        /// </summary>
        void Clear()
        {
            for (int i = 0; i < MaxTouches; ++i)
            {
                flicks[i].active = false;
                flicks[i].consumed = false;
                flicks[i].layer = DefaultLayer;

                slides[i].active = false;
                slides[i].consumed = false;
                slides[i].layer = DefaultLayer;

                holds[i].active = false;
                holds[i].consumed = false;
                holds[i].layer = DefaultLayer;

                taps[i].active = false;
                taps[i].consumed = false;
                taps[i].layer = DefaultLayer;
            }
        }

        void Update()
        {
            // Wipes the previous frame's outputs before any gesture is ticked this frame.
            Clear();

            for (int i = 0; i < MaxTouches; ++i)
            {
                var g = gestures[i];
                // A gesture whose finger no longer appears in Unity's touch list gets a final Tick
                // at its saved position and is ended. Only non-negative IDs are checked here, so
                // gestures carrying negative IDs are left to the mouse handling below.
                if (g.active && g.touchID != InvalidTouchId && g.touchID>=0 && !TouchExists(g.touchID))
                {
                    g.Tick(gestures[i].saveCurPos, true);
                    g.End(true);
                }
            }

            for (int i = 0; i < Input.touchCount; ++i)
            {
                var touch = Input.GetTouch(i);

                int found = GetGestureIndex(touch.fingerId);

                // An ended or canceled touch gets a final Tick with the ended flag, then End; a
                // finger that ends without a gesture is ignored.
                if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                {
                    if (found != -1)
                    {
                        gestures[found].Tick(touch.position, true);
                        gestures[found].End(true);
                    }

                    continue;
                }

                if (found == -1)
                {
                    // Only a finger's first sighting is tested against UI canvases, so a touch
                    // that starts on open space keeps its gesture even if it later moves over a
                    // canvas.
                    if (IsOverlappingCanvas(touch.position))
                        continue;

                    for (int j = 0; j < MaxTouches; ++j)
                    {
                        if( !gestures[j].active )
                        {
                            gestures[j].NewTouch(touch);
                            found = j;
                            break;
                        }
                    }
                }
                else if( touch.phase == TouchPhase.Began )
                {
                    // A Began phase on a finger ID that still has a gesture restarts that gesture
                    // from this touch instead of continuing the old one.
                    gestures[found].NewTouch(touch);
                }

                // Each touch that is still down is ticked once per frame with ended set to false,
                // and active is forced on so the slot stays claimed.
                gestures[found].active = true;
                gestures[found].Tick(touch.position, false);
            }

            // Mouse emulation runs on non-mobile platforms and always in the editor, after the
            // real touches have been handled.
            if(!Application.isMobilePlatform || Application.isEditor)
            {
                // A press over a UI canvas makes no new touch.
                if (Input.GetMouseButtonDown(0) && !VoCanvas.RaycastScreenPos(Input.mousePosition))
                {
                    for (int i = 0; i < MaxTouches; ++i)
                    {
                        if( !gestures[i].active )
                        {
                            // A press claims the first free gesture; if all 16 are busy, the press
                            // is dropped.
                            gestures[i].FakeNewTouch();
                            break;
                        }
                    }
                }

                for (int i = 0; i < MaxTouches; ++i)
                {
                    if (gestures[i].active)
                    {
                        if (gestures[i].mouseControlled)
                        {
                            // The ended flag is true on the frame the button is released, so the
                            // mouse gesture's last Tick sees the release position.
                            gestures[i].Tick(Input.mousePosition, Input.GetMouseButtonUp(0));
                        }
                        else
                        {
                            // Every other active gesture gets ReTick, including kept-around ones
                            // and, in the editor, real touch gestures that were already ticked
                            // above.
                            gestures[i].ReTick();
                        }
                    }
                }

                if (Input.GetMouseButtonUp(0))
                {
                    for (int i = 0; i < MaxTouches; ++i)
                    {
                        // Only the first mouse-controlled gesture in slot order is released. If
                        // DownArrow marked it keep-around, it loses mouse control but stays
                        // active, and from then on it is ReTicked each frame instead of ended.
                        if (gestures[i].mouseControlled)
                        {
                            gestures[i].mouseControlled = false;
                            if (gestures[i].mouseKeepAround)
                                break;

                            gestures[i].End(true);
                            break;
                        }
                    }
                }
                
                // Marks the mouse-driven gesture to survive the next button release, so a second
                // press starts another gesture while the first stays held, emulating multi-touch
                // with one mouse.
                if (Input.GetKeyDown(KeyCode.DownArrow))
                {
                    for (int i = 0; i < MaxTouches; ++i)
                    {
                        if (gestures[i].active && gestures[i].mouseControlled)
                        {
                            gestures[i].mouseKeepAround = true;
                            break;
                        }
                    }
                }

                if (Input.GetKeyDown(KeyCode.UpArrow))
                {
                    // Ends the first active gesture not driven by the mouse, in slot order; this
                    // releases a kept-around gesture, though in the editor a real touch gesture in
                    // a lower slot would be picked first.
                    for (int i = 0; i < MaxTouches; ++i)
                    {
                        if (gestures[i].active && !gestures[i].mouseControlled)
                        {
                            gestures[i].mouseKeepAround = false;
                            gestures[i].End(true);
                            break;
                        }
                    }                    
                }
            }
        }

        public static Vector3 ScreenPos(Vector3 pos, Camera cam = null)
        {
            // Falls back to Camera.main when no camera is given, as the two methods below do.
            if (cam == null)
                cam = Camera.main;

            return cam.WorldToScreenPoint(pos);
        }

        public static Vector3 WorldPos(Vector3 pos, Camera cam = null)
        {
            if (cam == null)
                cam = Camera.main;

            // Adding Vector3.forward sets z to 1, so the screen point is unprojected onto the
            // plane one unit in front of the camera.
            return cam.ScreenToWorldPoint(pos + Vector3.forward);
        }

        /// <summary>
        /// Converts a screen-space offset into a world-space vector by subtracting where the screen
        /// origin lands at the same depth; for example, pos (100, 0, 0) gives the world span of 100
        /// pixels at one unit from the camera.
        /// </summary>
        public static Vector3 WorldScale(Vector3 pos, Camera cam = null)
        {
            if (cam == null)
                cam = Camera.main;

            return WorldPos(pos, cam) - cam.ScreenToWorldPoint(Vector3.forward);
        }

        public static bool IsOverlappingCanvas(Vector3 pos)
        {
            return VoCanvas.RaycastScreenPos(pos);
        }

        /// <summary>
        /// Edges count as on screen: an x of exactly 0 or Screen.width passes, unlike in ValidPos.
        /// </summary>
        public static bool IsOnScreen(Vector3 pos)
        {
            if (pos.x < 0.0f || pos.y < 0.0f)
                return false;

            if (pos.x > Screen.width || pos.y > Screen.height)
                return false;

            return true;
        }

        /// <summary>
        /// Claims the first inactive slot of a pool and marks it active on the default layer,
        /// leaving its other fields for the caller to fill; returns null when all MaxTouches slots
        /// are active.
        /// </summary>
        public BaseInput AddTouch(BaseInput[] array)
        {
            for (int i = 0; i < MaxTouches; ++i)
            {
                if( !array[i].active )
                {
                    array[i].active = true;
                    array[i].layer = DefaultLayer;
                    return array[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Scans all slots, inactive ones included, and returns the first index whose touchID
        /// matches, or -1 when none does.
        /// </summary>
        int GetGestureIndex(int touchID)
        {
            for (int i = 0; i < MaxTouches; ++i)
            {
                if( gestures[i].touchID == touchID)
                    return i;
            }

            return -1;
        }

        public bool TouchExists(int fingerId)
        {
            for (int i = 0; i < Input.touchCount; ++i)
            {
                if (Input.GetTouch(i).fingerId == fingerId)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// When no finger matches, a default Touch is returned; its zero position fails ValidPos.
        /// </summary>
        public Touch GetTouch(int fingerId)
        {
            for (int i = 0; i < Input.touchCount; ++i)
            {
                var touch = Input.GetTouch(i);
                if(touch.fingerId == fingerId)
                    return touch;
            }

            return new Touch();
        }

        /// <summary>
        /// Rejects (0,0) and any point on or beyond a screen edge, so x must lie strictly between 0
        /// and Screen.width and y strictly between 0 and Screen.height.
        /// </summary>
        public bool ValidPos(Vector2 pos)
        {
            if(pos.sqrMagnitude == 0.0f)
                return false;

            if (pos[0] <= 0.0f || pos[0] >= Screen.width)
                return false;

            if (pos[1] <= 0.0f || pos[1] >= Screen.height)
                return false;

            return true;
        }

        /// <summary>
        /// Marks the given input as consumed, then every gesture and output slot that shares its
        /// touch ID, so the claim spreads to every input kind built from that touch.
        /// </summary>
        public void Consume(BaseInput input)
        {
            input.consumed = true;
            Consume(input.touchID);
        }

        public void Consume(int touchID)
        {
            for (int i = 0; i < MaxTouches; ++i)
            {
                if (gestures[i].touchID == touchID)
                    gestures[i].consumed = true;

                if (taps[i].touchID == touchID)
                    taps[i].consumed = true;

                if (flicks[i].touchID == touchID)
                    flicks[i].consumed = true;

                if (slides[i].touchID == touchID)
                    slides[i].consumed = true;

                if (holds[i].touchID == touchID)
                    holds[i].consumed = true;
            }
        }

        /// <summary>
        /// Moves the input, and every gesture and output slot with the same touch ID, to the given
        /// layer. Clear does not touch the gesture's layer, but it returns the output slots to
        /// DefaultLayer each frame.
        /// </summary>
        public void SetLayer(BaseInput input, int layer)
        {
            input.layer = layer;
            for (int i = 0; i < MaxTouches; ++i)
            {
                if (gestures[i].touchID == input.touchID)
                    gestures[i].layer = layer;

                if (taps[i].touchID == input.touchID)
                    taps[i].layer = layer;

                if (flicks[i].touchID == input.touchID)
                    flicks[i].layer = layer;

                if (slides[i].touchID == input.touchID)
                    slides[i].layer = layer;

                if (holds[i].touchID == input.touchID)
                    holds[i].layer = layer;
            }
        }

        /// <summary>
        /// Consumes through every slide slot, active or not, which also consumes all gestures and
        /// other outputs that share those slides' touch IDs.
        /// </summary>
        public void ConsumeAll()
        {
            foreach (var s in slides)
                Consume(s);
        }

        public void OnDrawGizmos()
        {
            // The Scene view draws gizmos in edit mode too, before OnEnable has made the pools.
            if (gestures == null)
                return;

            // Draws each active gesture as a flat 100 by 100 wire box at half its previous
            // position, labelled with its layer number.
            var size = Vector3.one * 100;
            size.z = 0.0f;

            Vector3 offset = Vector3.zero;

            Gizmos.color = Color.cyan;
            foreach (var gesture in gestures)
            {
                if (gesture.active)
                {
                    Gizmos.DrawWireCube(offset + (Vector3) gesture.prevPos*0.5f, size);
                    TextGizmo.DrawText(gesture.layer.ToString(), offset + (Vector3) gesture.prevPos*0.5f);
                }
            }
        }
    }

}
