// Stand-in for the Unity engine's player loop (UnityEngine): the host plays one frame a call, with a fixed
// Time.deltaTime; Update runs on each behaviour of an active object, then each coroutine steps.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float resumeAt;
            public int frame;
        }

        private static readonly List<Routine> routines = new List<Routine>();

        // Plays one frame; true while a coroutine still runs.
        public static bool Frame()
        {
            Time.frameCount++;
            Time.time += Time.deltaTime;
            Input.NextFrame();
            foreach (GameObject obj in GameObject.all.ToArray())
                if (obj.activeSelf)
                    foreach (MonoBehaviour behaviour in obj.GetComponents<MonoBehaviour>())
                        Call(behaviour, "Update", null);
            foreach (Routine routine in routines.ToArray())
                if (routines.Contains(routine) && routine.frame < Time.frameCount && Time.time >= routine.resumeAt)
                    Step(routine);
            return routines.Count > 0;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            if (!owner.gameObject.activeSelf)
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.gameObject.name + "' is inactive!");
            else
                Step(new Routine { owner = owner, body = body });
        }

        internal static void StopCoroutines(GameObject obj)
        {
            routines.RemoveAll(routine => routine.owner.gameObject == obj);
        }

        private static void Step(Routine routine)
        {
            routines.Remove(routine);
            if (!routine.body.MoveNext() || !routine.owner.gameObject.activeSelf)
                return;
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.resumeAt = Time.time + (wait == null ? 0.0f : wait.seconds);
            routine.frame = Time.frameCount;
            routines.Add(routine);
        }

        // Calls a method of the behaviour by name, as the engine does; false when it has none.
        internal static bool Call(object target, string methodName, object value)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (method == null)
                return false;
            try
            {
                method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }
    }

    public static class Time
    {
        public static float deltaTime = 1.0f / 30.0f;
        internal static float time;
        internal static int frameCount;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        private static KeyCode? pressed, down;

        // The host presses a key; it is down in the next frame.
        public static void Press(KeyCode key) { pressed = key; }

        internal static void NextFrame()
        {
            down = pressed;
            pressed = null;
        }

        public static bool GetKeyDown(KeyCode key) { return down == key; }
    }
}
