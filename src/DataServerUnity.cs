/*
 * Persistent MonoBehaviour singleton that runs HTTP requests as coroutines and reports each result
 * to a callback as (success, payload). The public Get and Post overloads only start a coroutine,
 * so they return at once; the callback fires on a later frame, after the request ends. Text GET,
 * binary GET and JSON POST use UnityWebRequest and count a transport error or an HTTP status of
 * 400 or more as failure. Image GET uses WWW and checks only its error string. Instance is null
 * until some object's Awake has run.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;
using System.Text;

// HttpGet方式
public enum HttpGetRequestType
{
    Text,   // 获取文本模式
    BinaryData  // 获取二进制值模式
}

public class DataServerUnity : MonoBehaviour
{
    // 单例
    private static DataServerUnity _Instance;
    public static DataServerUnity Instance
    {
        get { return _Instance; }
    }
    /// <summary>
    /// The first instance to wake becomes the singleton, and any later copy destroys its own game
    /// object.
    /// </summary>
    void Awake()
    {
        if (_Instance == null)
        {
            _Instance = this;
        }
        else
        {
            Destroy(this.gameObject);
        }

        DontDestroyOnLoad(this.gameObject);
    }

    // Get请求，支持纯文本数据获取，以及二进制数据获取
    //-----------------------------------------------------------------------------
    public void Get(string url, System.Action<bool, string> callBack, HttpGetRequestType getType = HttpGetRequestType.Text)
    {
        // This overload is picked when the callback takes a string, so the response body is
        // delivered as text.
        StartCoroutine(IGetText(url, callBack));
    }
    public void Get(string url, System.Action<bool, byte[]> callBack, HttpGetRequestType getType = HttpGetRequestType.BinaryData)
    {
        // This overload is picked when the callback takes byte[], and it delivers the raw
        // downloaded bytes.
        StartCoroutine(IGetBinaryData(url, callBack));
    }

    // WWW显示图片
    public void Get(string url, System.Action<bool, Texture2D> callBack)
    {
        StartCoroutine(IWWWGetTexture(url, callBack));
    }

    // WWW显示图片
    private IEnumerator IWWWGetTexture(string url, System.Action<bool, Texture2D> callBack)
    {
        WWW www = new WWW(url);
        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.Log("Get WWW Error ----> " + www.error);
            callBack(false, null);
        }
        else
        {
            callBack(true, www.texture);
        }
        www.Dispose();
    }
    private IEnumerator IGetText(string url, System.Action<bool, string> callBack)
    {
        UnityWebRequest www = UnityWebRequest.Get(url);
        // The coroutine resumes only when the request has finished, successfully or not.
        yield return www.Send();

        // isError covers transport failures only, so an HTTP error status is checked as well.
        if (www.isError || www.responseCode >= 400)
        {
            Debug.Log("Get Request Text Error ---> " + www.error);
            // On failure a text callback receives string.Empty, not null.
            callBack(false, string.Empty);
        }
        else
        {
            Debug.Log("Get Request Text Success");
            callBack(true, www.downloadHandler.text);
        }
        www.Dispose();
    }

    // Get请求你，获取二进制数据
    //-----------------------------------------------------------------------------
    private IEnumerator IGetBinaryData(string url, System.Action<bool, byte[]> callBack)
    {
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.Send();

        if (www.isError || www.responseCode >= 400)
        {
            Debug.Log("Get Request BinaryData Error ---> " + www.error);
            // On failure a binary callback receives null, unlike the text variants.
            callBack(false, null);
        }
        else
        {
            Debug.Log("Get Request BinaryData Success");
            callBack(true, www.downloadHandler.data);
        }
        www.Dispose();
    }

    // HttpPost方法
    //-----------------------------------------------------------------------------
    public void Post(string url, string data, System.Action<bool, string> callBack)
    {
        StartCoroutine(IPostRawData(url, data, callBack));
    }
    // Raw方式Post一个请求，插入数据
    private IEnumerator IPostRawData(string url, string data, System.Action<bool, string> callBack)
    {
        byte[] rawData = Encoding.UTF8.GetBytes(data);
        // UnityWebRequest.Put sends the byte array as the raw upload body; UnityWebRequest.Post
        // would form-encode a string instead.
        UnityWebRequest www = UnityWebRequest.Put(url, rawData);
        // Switching the verb after construction keeps the raw body but sends it as a POST.
        www.method = UnityWebRequest.kHttpVerbPOST;
        // data is passed through unchanged, so callers must hand in text that is already JSON.
        www.SetRequestHeader("Content-Type", "application/json");

        yield return www.Send();

        if (www.isError || www.responseCode >= 400)
        {
            Debug.Log("Post Raw Data Error ---> " + www.error);
            callBack(false, string.Empty);
        }
        else
        {
            Debug.Log("Post Request Success");
            callBack(true, www.downloadHandler.text);
        }
        www.Dispose();
    }
}
