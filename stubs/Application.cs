// Stand-in for the Unity engine's application and device calls, not Unity itself: what a
// device would do is said on the console.
namespace UnityEngine
{
    public static class Application
    {
        /// <summary>How many levels the build holds; the host sets it.</summary>
        public static int levelCount = 1;

        public static int loadedLevel { get; internal set; }

        internal static int? requested;

        /// <summary>Loads the level at the end of the frame; a level that the build does not hold
        /// is refused and the scene stays.</summary>
        public static void LoadLevel(int index)
        {
            if (index < 0 || index >= levelCount)
                Debug.Log("LoadLevel: the build has no level " + index);
            else
                requested = index;
        }

        public static void Quit()
        {
            Debug.Log("quit");
            Engine.quit = true;
        }

        public static void OpenURL(string url)
        {
            Debug.Log("open " + url);
        }
    }

    public static class Handheld
    {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
        {
            Debug.Log("activity indicator: " + style);
        }

        public static void StartActivityIndicator()
        {
            Debug.Log("activity indicator started");
        }
    }

    public enum AndroidActivityIndicatorStyle
    {
        Large
    }
}
