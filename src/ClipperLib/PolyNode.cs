/*
 * A tree node whose only state is its list of child nodes.
 */
using System.Collections.Generic;

namespace ClipperLib
{
    public class PolyNode
    {
        internal List<PolyNode> m_Childs = new List<PolyNode>();
    }
}
