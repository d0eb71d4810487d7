/*
 * An exception type visible only inside this assembly that carries only a message.
 */
namespace ClipperLib
{
	internal class ClipperException : System.Exception
	{
		public ClipperException(string description) : base(description) { }
	}
}
