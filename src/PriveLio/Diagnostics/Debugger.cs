using UnityEngine;

namespace PriveLio.Diagnostics
{
    public static class Debugger
    {
        // logs the failure and throws
        public static void Assert(bool condition)
        {
            if (!condition)
            {
                Debug.LogError("Assertion failed");
                throw new System.Exception("Assertion failed");
            }
        }
    } // class
} // namespace PriveLio.Diagnostics
