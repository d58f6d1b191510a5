// Stand-in for UnityEngine.UI, UnityEngine.Events, UnityEngine.SceneManagement and
// UnityEngine.Networking as the game calls them, plus the namespaces its files name without using
// a type from them. UnityWebRequest does real HTTP.
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine.Events
{
    public class UnityEvent<T>
    {
        List<Action<T>> listeners = new List<Action<T>>();
        public void AddListener(Action<T> call) { listeners.Add(call); }
        public void Invoke(T value) { foreach (Action<T> call in listeners.ToArray()) call(value); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Text : Graphic
    {
        public string text { get; set; } = string.Empty;
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class Button : Behaviour { }
    public class Canvas : Behaviour { }

    /// <summary>Setting a new value runs the onValueChanged listeners.</summary>
    public class Slider : Behaviour
    {
        float current;
        public Events.UnityEvent<float> onValueChanged { get; } = new Events.UnityEvent<float>();

        public float value
        {
            get { return current; }
            set
            {
                float v = Math.Clamp(value, 0f, 1f);
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class Dropdown : Behaviour
    {
        public class OptionData
        {
            public string text { get; set; }
        }

        int current;
        public List<OptionData> options { get; } = new List<OptionData>();
        public Events.UnityEvent<int> onValueChanged { get; } = new Events.UnityEvent<int>();
        public string captionText { get; private set; } = string.Empty;

        public int value
        {
            get { return current; }
            set
            {
                int v = Math.Clamp(value, 0, Math.Max(0, options.Count - 1));
                if (v == current) return;
                current = v;
                RefreshShownValue();
                onValueChanged.Invoke(v);
            }
        }

        public void ClearOptions()
        {
            options.Clear();
            current = 0;
            RefreshShownValue();
        }

        public void RefreshShownValue() { captionText = current < options.Count ? options[current].text : string.Empty; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene replaces the current one at the end of the frame.</summary>
        public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return Engine.RequestScene(sceneName); }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    /// <summary>Gets for real; the request completes before the coroutine's next frame.</summary>
    public class UnityWebRequest : IDisposable
    {
        string url;
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get; private set; }
        public string error { get; private set; }
        public DownloadHandler downloadHandler { get; } = new DownloadHandler();

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest { url = uri }; }

        /// <summary>
        /// Unlike Unity's SendWebRequest, which returns at once and finishes over later frames,
        /// this stub blocks the calling thread until the response arrives or the 10-second timeout
        /// throws. The returned operation is therefore already done. Any exception, a timeout
        /// included, sets isNetworkError.
        /// </summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            try
            {
                using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
                {
                    HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult();
                    downloadHandler.text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    isHttpError = !response.IsSuccessStatusCode;
                    if (isHttpError) error = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                isNetworkError = true;
                error = e.Message;
            }
            return new UnityWebRequestAsyncOperation { isDone = true };
        }

        /// <summary>Nothing native to release here; the client is closed after each request.</summary>
        public void Dispose() { }
    }
}

namespace UnityEngine.EventSystems { }
namespace UnityEngine.SocialPlatforms.Impl { }
namespace Spine { }
namespace Spine.Unity { }
namespace GameSettingSystemFree { }
namespace GUIAnimatorFREE.Demo { }
