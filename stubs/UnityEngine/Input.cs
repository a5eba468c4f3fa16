// Stand-in for the Unity engine's input, screen, platform and camera: one finger that the host
// moves, reported as touch 0 and as mouse button 0 as Unity does, and Android's back key.
namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public enum KeyCode
    {
        Escape
    }

    public struct Touch
    {
        public Vector3 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        // The host's finger, in screen pixels, and the back key; read at the start of each frame.
        public static bool FIsFingerDown;
        public static bool FIsBackKeyDown;
        // Set with the finger lifted: the system cancels the touch instead of ending it.
        public static bool FIsTouchCanceled;
        public static Vector3 mousePosition;

        public static int touchCount;
        private static Touch FTouch;
        private static bool FWasDown, FIsPressed;

        internal static void NextFrame()
        {
            touchCount = FIsFingerDown || FWasDown ? 1 : 0;
            if (!FIsFingerDown)
            {
                FTouch.phase = FIsTouchCanceled ? TouchPhase.Canceled : TouchPhase.Ended;
            }
            else if (!FWasDown)
            {
                FTouch.phase = TouchPhase.Began;
            }
            else
            {
                FTouch.phase = mousePosition.Equals(FTouch.position) ? TouchPhase.Stationary : TouchPhase.Moved;
            }
            FTouch.position = mousePosition;
            FIsPressed = FIsFingerDown && !FWasDown;
            FWasDown = FIsFingerDown;
        }

        public static Touch GetTouch(int index)
        {
            return FTouch;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return FIsPressed;
        }

        public static bool GetMouseButton(int button)
        {
            return FWasDown;
        }

        public static bool GetKey(KeyCode key)
        {
            return FIsBackKeyDown;
        }
    }

    public static class Screen
    {
        public static int width, height;
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android,
        IPhonePlayer
    }

    public static class Application
    {
        public static RuntimePlatform platform;
        // Set by Quit: the host's loop ends.
        public static bool FIsQuit;

        public static void Quit()
        {
            FIsQuit = true;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main;

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            return new Vector3(position.x * Screen.width, position.y * Screen.height, position.z);
        }
    }
}
