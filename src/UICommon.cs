/*
 * Keeps its game object alive across scene loads, so the shared UI survives scene changes.
 */
using UnityEngine;

// UI 公共组件
//-----------------------------------------------------------------------------
public class UICommon : MonoBehaviour {

    // 防止场景下的物体切换的时候消失
    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }
}
