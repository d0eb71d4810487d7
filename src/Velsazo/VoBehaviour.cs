/*
 * Declares an empty MonoBehaviour subclass that adds no members of its own.
 */
using UnityEngine;

namespace Velsazo
{
    public class VoBehaviour : MonoBehaviour
    {
    }
}
