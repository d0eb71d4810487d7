/*
 * Turns a 2D outline into mesh arrays. One pass finds the signed area and bounding box. The next
 * copies each point into a vertex with a backward normal and a uv scaled to that box. Ear clipping
 * then repeatedly cuts off a convex corner that has no other remaining point inside it. Cross
 * gives the turn direction and HasPointInside the containment test, both working on indices into
 * the same outline list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Velsazo
{
    public static class VoHelp2D
    {
        /// <summary>
        /// Fills a simple polygon, concave too, by ear clipping. One vertex per outline point at
        /// z = 0; every triangle is wound clockwise and the normals face the camera.
        /// </summary>
        public static void ShapeToMesh(List<Vector2> outline, out Vector3[] vertices, out Vector3[] normals, out int[] triangles, out Vector2[] uv)
        {
            int n = outline.Count;
            vertices = new Vector3[n];
            normals = new Vector3[n];
            uv = new Vector2[n];

            float area = 0, minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
            for (int i = 0; i < n; ++i)
            {
                Vector2 p = outline[i], q = outline[(i + 1) % n];
                // The shoelace sum gives twice the signed area, positive when the outline runs
                // counter-clockwise: the square (0,0),(1,0),(1,1),(0,1) sums to 2.
                area += p.x * q.y - q.x * p.y;
                minX = Mathf.Min(minX, p.x);
                minY = Mathf.Min(minY, p.y);
                maxX = Mathf.Max(maxX, p.x);
                maxY = Mathf.Max(maxY, p.y);
            }
            for (int i = 0; i < n; ++i)
            {
                vertices[i] = outline[i];
                normals[i] = Vector3.back;
                uv[i] = new Vector2((outline[i].x - minX) / (maxX - minX), (outline[i].y - minY) / (maxY - minY));
            }

            // Walk the outline counter-clockwise, so an ear is a left turn.
            var left = new List<int>();
            for (int i = 0; i < n; ++i)
                left.Add(area > 0 ? i : n - 1 - i);

            var tris = new List<int>();
            bool clipped = true;
            // The loop stops when fewer than three indices remain or a whole pass finds no ear,
            // such as on collinear points, and keeps the triangles made so far.
            while (left.Count > 2 && clipped)
            {
                clipped = false;
                for (int k = 0; k < left.Count && !clipped; ++k)
                {
                    int a = left[(k + left.Count - 1) % left.Count], b = left[k], c = left[(k + 1) % left.Count];
                    // A corner is an ear only if it turns left (Cross > 0) and no remaining point
                    // lies in or on its triangle.
                    if (Cross(outline[a], outline[b], outline[c]) <= 0 || HasPointInside(outline, left, a, b, c))
                        continue;

                    // Writing a,c,b reverses the counter-clockwise a,b,c into clockwise order. For
                    // the square, the corner at 0 with neighbours 3 and 1 gives 3,1,0, then 3,2,1,
                    // and two indices remain.
                    tris.Add(a);
                    tris.Add(c);
                    tris.Add(b);
                    left.RemoveAt(k);
                    clipped = true;
                }
            }
            triangles = tris.ToArray();
        }

        static float Cross(Vector2 a, Vector2 b, Vector2 c)
        {
            // Gives twice the signed area of a,b,c: positive for a left turn and zero when the
            // points are collinear.
            return (b.x - a.x) * (c.y - a.y) - (b.y - a.y) * (c.x - a.x);
        }

        static bool HasPointInside(List<Vector2> outline, List<int> left, int a, int b, int c)
        {
            foreach (int i in left)
            {
                if (i == a || i == b || i == c)
                    continue;

                var p = outline[i];
                // Using >= 0 on all three edges counts a point on an edge as inside, so such a
                // corner is not clipped.
                if (Cross(outline[a], outline[b], p) >= 0 && Cross(outline[b], outline[c], p) >= 0 && Cross(outline[c], outline[a], p) >= 0)
                    return true;
            }

            return false;
        }
    }
}
