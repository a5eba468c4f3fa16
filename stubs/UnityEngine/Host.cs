// Stand-in for Unity's player loop: the start and the tests call Frame to run the game one fixed
// 1/60 s step at a time, as Unity would run the scene.
using System.Collections.Generic;
using UnityEngine.Advertisements;

namespace UnityEngine
{
    public static class Host
    {
        internal static List<MonoBehaviour> FBehaviours = new List<MonoBehaviour>();
        internal static int FFrame;

        /// <summary>
        /// Forgets the last scene, as a new start of the program does.
        /// </summary>
        public static void Reset()
        {
            FBehaviours.Clear();
            FFrame = 0;
            Time.time = 0f;
            Input.FIsFingerDown = false;
            Input.FIsBackKeyDown = false;
            Input.FIsTouchCanceled = false;
            Input.NextFrame();
            Application.FIsQuit = false;
            Advertisement.FIsInitialized = false;
            Advertisement.FShownCount = 0;
        }

        /// <summary>
        /// One frame: Start where due, Update on each enabled behaviour of an active object in the
        /// order they were added, then the coroutines move on.
        /// </summary>
        public static void Frame()
        {
            FFrame++;
            Time.deltaTime = 1f / 60f;
            // Counted, not summed, so the clock doesn't drift.
            Time.time = (float)(FFrame / 60.0);
            Input.NextFrame();
            List<MonoBehaviour> running = FBehaviours.FindAll(behaviour => behaviour.enabled && behaviour.gameObject.activeSelf);
            foreach (MonoBehaviour behaviour in running)
            {
                if (!behaviour.FIsStarted)
                {
                    behaviour.FIsStarted = true;
                    behaviour.Call("Start");
                }
            }
            foreach (MonoBehaviour behaviour in running)
            {
                if (behaviour.enabled && behaviour.gameObject.activeSelf)
                {
                    behaviour.Call("Update");
                }
            }
            foreach (MonoBehaviour behaviour in FBehaviours.ToArray())
            {
                foreach (Coroutine coroutine in behaviour.FCoroutines.ToArray())
                {
                    if (behaviour.FCoroutines.Contains(coroutine) && coroutine.FFrame < FFrame && Time.time >= coroutine.FWakeTime)
                    {
                        behaviour.Step(coroutine);
                    }
                }
            }
        }
    }
}
