/*
 * Wraps a Vector2 so that positions which match after rounding to a grid count as equal and hash
 * alike. The private Key method scales each coordinate by 1000 times hashScale, rounds it and adds
 * a fixed offset. The == operator, Equals and both GetHashCode overloads all go through Key, so
 * values that compare equal always share a hash code. Each side of == is keyed with its own
 * hashScale, while a raw Vector2 passed to Equals borrows this instance's scale.
 */
using UnityEngine;
using System;

namespace Velsazo {
    public struct HashVector {
        public Vector2 vector;
        public float hashScale;

        /// <summary>
        /// A parameterless new HashVector() still runs the struct default and leaves hashScale at
        /// 0, which maps every point to the same key; this constructor sets the scale.
        /// </summary>
        public HashVector(float hashScale = 1.0f) {
            this.vector = Vector2.zero;
            this.hashScale = hashScale;
        }
        public HashVector(Vector2 vector, float hashScale = 1.0f) {
            this.vector = vector;
            this.hashScale = hashScale;
        }

        public override string ToString() {
            return string.Format("({0}, {1} / {2})", Mathf.RoundToInt(vector.x), Mathf.RoundToInt(vector.y), GetHashCode());
        }

        /// <summary>
        /// The rounded coordinates are compared, so points that round alike match. With hashScale
        /// 1, x values 1.2344 and 1.2341 both become 1234.
        /// </summary>
        public static bool operator == (HashVector a, HashVector b) {
            return Key(a.vector, a.hashScale).Equals(Key(b.vector, b.hashScale));
        }
        public static bool operator != (HashVector a, HashVector b) {
            return !(a == b);
        }
        public override bool Equals(object obj) {
            if (obj == null) {
                return false;
            }
            if (obj is HashVector) {
                HashVector p = (HashVector)obj;
                return this == p;
            }
            if (obj is Vector2) {
                // A raw Vector2 is rounded with this instance's hashScale.
                return Key(vector, hashScale).Equals(Key((Vector2)obj, hashScale));
            }
            return false;
        }
        public override int GetHashCode() {
            return GetHashCode(vector, hashScale);
        }
        /// <summary>
        /// Hashes a raw Vector2 exactly as a HashVector with the same hashScale would hash, without
        /// wrapping it first.
        /// </summary>
        public static int GetHashCode(Vector2 position, float hashScale = 1.0f) {
            return Key(position, hashScale).GetHashCode();
        }
        static Tuple<int, int> Key(Vector2 position, float hashScale) {
            return Tuple.Create<int, int>(
                Mathf.RoundToInt(position.x * 1000f * hashScale) + 1073741823,
                Mathf.RoundToInt(position.y * 1000f * hashScale) + 1073741823);
        }
    }
}
