/*
 * Keeps one global input switch that other code can read; Start and Enable turn it on, and Disable
 * turns it off.
 */
using UnityEngine;

/// <summary>
/// UI事件的处理开关
/// </summary>
public class EventSystemController : MonoBehaviour
{
    public static bool canInput = true;

    #region Unity API

    void Start()
    {
        canInput = true;
    }

    #endregion

    public static void Enable()
    {
        canInput = true;
    }

    public static void Disable()
    {
        canInput = false;
    }
}
