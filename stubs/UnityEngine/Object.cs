// Stand-in for Unity's Object and its asset types. The game's art and sound are missing, so
// Sprite and AudioClip carry only a name, and Resources.Load gives a blank one named by its path.
namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new()
        {
            return new T { name = path };
        }
    }
}
