/*
 * Two enums name the build's type and its variant, normal or demo.
 */
using UnityEngine;

public enum BuildType {
    DEFAULT,
    AMAZON,
    HUMBLE,
}

public enum BuildVariant {
    NORMAL,
    DEMO,
}
