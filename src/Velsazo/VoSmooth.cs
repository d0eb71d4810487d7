/*
 * Lists the smoothing modes: none, in-out, in, out and over.
 */
namespace Velsazo {
    public enum VoSmooth {
        NONE,
        IN_OUT,
        IN,
        OUT,
        OVER,
    }
}
