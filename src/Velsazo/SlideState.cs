/*
 * Names the three stages of a slide: new, held and released.
 */
namespace Velsazo {
    public enum SlideState {
        NEW,
        HELD,
        RELEASED,
    }
}
