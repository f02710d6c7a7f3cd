// Stand-in for the Unity engine's sound, not Unity itself: a sound that plays is said on the console.
namespace UnityEngine
{
    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Component
    {
        public float volume = 1;
        public AudioClip clip;
        public float minDistance = 1;

        public void Play()
        {
            Debug.Log("sound: " + clip.name);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Debug.Log("sound: " + clip.name);
        }
    }

    public class AudioClip : Object
    {
        public float length;
    }
}
