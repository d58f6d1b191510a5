/*
 * Gives each manager a static Instance that finds the scene's component of type T on first use and
 * marks it to survive scene loads.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    public static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
            }

            // If the scene's first found component is not the cached one, that component is
            // destroyed (not its GameObject).
            if (instance != FindObjectOfType<T>())
            {
                Destroy(FindObjectOfType<T>());
            }

            if (instance != null)
            {
                DontDestroyOnLoad(instance);
            }

            return instance;
        }
    }
}
