// Stand-in for Unity's Canvas, ParticleSystem and AudioSource. They keep their state only; the
// sound device writes what it plays through Debug.Log.
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public int sortingOrder { get; set; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        public bool isPlaying { get; private set; }

        public void Play()
        {
            if (clip != null)
            {
                // isPlaying stays true until Stop, as no clip ever ends here; Unity clears it when
                // the clip finishes.
                isPlaying = true;
                Debug.Log("sound: " + clip.name);
            }
        }

        public void Stop()
        {
            if (isPlaying)
            {
                isPlaying = false;
                Debug.Log("sound stop: " + clip?.name);
            }
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            if (oneShot != null)
            {
                Debug.Log("sound: " + oneShot.name);
            }
        }
    }
}
