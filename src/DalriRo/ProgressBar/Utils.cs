/*
 * Sine ease-in-out: lerp 0 gives start, 0.5 gives start plus half of change, 1 gives start plus
 * change.
 */
using UnityEngine;

namespace DalriRo.ProgressBar {
    public static class Utils {
        public static float EaseSinInOut( float lerp, float start, float change ) {
            return -change / 2f * (Mathf.Cos( Mathf.PI * lerp) - 1f) + start;
        }
    }
}
