// Stand-in for Unity's scene loading, web requests (real HTTP through HttpClient, made when sent) and the Android bridge.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal string scene;
        public bool allowSceneActivation = true;
        public bool isDone { get; internal set; }
        public float progress => isDone ? 1f : 0.9f;
    }

    public class WWW
    {
        public string error;
        public byte[] bytes;
        readonly string url;

        public WWW(string url)
        {
            this.url = url;
            // The request runs in the constructor, so bytes or error are set on return; Unity's
            // WWW downloads in the background until isDone.
            try
            {
                if (url.StartsWith("file://")) bytes = File.ReadAllBytes(url.Substring(7));
                else
                {
                    HttpResponseMessage response = Networking.UnityWebRequest.http.Send(new HttpRequestMessage(HttpMethod.Get, url));
                    bytes = Networking.UnityWebRequest.Read(response);
                    if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e) { error = e.Message; }
        }

        public Texture2D texture
        {
            get
            {
                Texture2D tex = new Texture2D(2, 2);
                tex.LoadImage(bytes);
                return tex;
            }
        }

        /// <summary>
        /// Only names the clip after the URL's file name; Unity decodes the downloaded bytes into
        /// audio.
        /// </summary>
        public AudioClip GetAudioClip() => new AudioClip { name = Path.GetFileName(url) };

        // The bytes are already read; nothing native to release here.
        public void Dispose() { }
    }

    public class AndroidJavaObject
    {
        /// <summary>Stand-in only: the app shell's answers by method name, set by the host.</summary>
        public static readonly Dictionary<string, object> shell = new Dictionary<string, object>();

        public T Call<T>(string methodName, params object[] args) => (T)shell[methodName];
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
        /// <summary>
        /// Ignores the field name and returns a fresh object; Unity reads the named static Java
        /// field.
        /// </summary>
        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new() => new T();
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public byte[] data;
        public string text => data == null ? null : Encoding.UTF8.GetString(data);
    }

    public class UnityWebRequest
    {
        internal static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        public const string kHttpVerbPOST = "POST";
        public string method = "GET", error;
        public bool isError;
        public long responseCode;
        public DownloadHandler downloadHandler = new DownloadHandler();
        string url, contentType;
        byte[] body;

        public static UnityWebRequest Get(string url) => new UnityWebRequest { url = url };
        public static UnityWebRequest Put(string url, byte[] bodyData) => new UnityWebRequest { url = url, method = "PUT", body = bodyData };

        /// <summary>
        /// Keeps only the value, used as the body's Content-Type whatever the name; Unity sets the
        /// named header.
        /// </summary>
        public void SetRequestHeader(string name, string value) => contentType = value;

        /// <summary>
        /// Blocks until the response arrives and returns an operation already done; Unity's request
        /// runs in the background.
        /// </summary>
        public AsyncOperation Send()
        {
            HttpRequestMessage request = new HttpRequestMessage(new HttpMethod(method), url);
            if (body != null)
            {
                request.Content = new ByteArrayContent(body);
                request.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
            }
            try
            {
                HttpResponseMessage response = http.Send(request);
                responseCode = (long)response.StatusCode;
                downloadHandler.data = Read(response);
            }
            catch (Exception e) { isError = true; error = e.Message; }
            return new AsyncOperation { isDone = true };
        }

        public void Dispose() { }

        internal static byte[] Read(HttpResponseMessage response)
        {
            MemoryStream stream = new MemoryStream();
            response.Content.ReadAsStream().CopyTo(stream);
            return stream.ToArray();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<AsyncOperation> loading = new List<AsyncOperation>();
        static string next;

        /// <summary>Stand-in only: the host registers what each scene holds.</summary>
        public static void Register(string sceneName, Action build) => scenes[sceneName] = build;

        public static void LoadScene(string sceneName) => next = sceneName;

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation operation = new AsyncOperation { scene = sceneName };
            loading.Add(operation);
            return operation;
        }

        internal static void Reset()
        {
            loading.Clear();
            next = null;
        }

        // At the end of the frame: objects not kept are destroyed, then the scene is built.
        internal static void EndOfFrame()
        {
            AsyncOperation ready = loading.FirstOrDefault(o => o.allowSceneActivation);
            if (ready != null)
            {
                loading.Remove(ready);
                next = ready.scene;
            }
            if (next == null) return;
            string sceneName = next;
            next = null;
            foreach (GameObject g in GameObject.all.Where(g => !g.Root.keep).ToList()) g.Kill();
            scenes[sceneName]();
            if (ready != null) ready.isDone = true;
        }
    }
}
