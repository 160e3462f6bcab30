/*
 * The sample choices are indices 0 to 4, and MAX_BLUR_SAMPLES (5) equals how many there are.
 */
using UnityEngine;

public enum SeparableBlurSamples
{
    ONE = 0,
    TWO = 1,
    THREE = 2,
    FIVE = 3,
    TEN = 4,
    MAX_BLUR_SAMPLES = 5
}
