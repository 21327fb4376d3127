/*
 * Routes every scene change through the Loading scene: LoadScene records the target name in the
 * static sceneName and then opens Loading, whose controller reads that name to load the real
 * scene. MainUI is the target until the first call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using LitJson;
using static DataClass;

public class GameSceneController : MonoBehaviour
{
    /// <summary>
    /// 场景类型
    /// </summary>
    public enum SceneType
    {
        MainUI,
        MainGame
    }

    public static string sceneName = "MainUI";

    /// <summary>
    /// 加载场景 
    /// </summary>
    /// <param name="type"></param>
    public static void LoadScene(SceneType type)
    {
        switch (type)
        {
            case SceneType.MainUI:
                sceneName = "MainUI";
                SceneManager.LoadScene("Loading");
                break;
            case SceneType.MainGame:
                sceneName = "MainGame";
                SceneManager.LoadScene("Loading");
                break;
            default:
                break;
        }
    }

}
