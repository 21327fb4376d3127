/*
 * A UIBase screen for picking a music type: IShow and Select both call the manager's SetData, so
 * reselecting reloads the list. IShow ends in its first step as it yields nothing.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 选择音乐类型界面
/// </summary>
public class UISelectMusicType : UIBase
{
    private static UISelectMusicType _Instance;
    [SerializeField]
    UISelectMusicTypeOperationManager opertaionManager;

    void Awake()
    {
        if (_Instance == null)
        {
            _Instance = this;
        }
    }

    protected override IEnumerator IShow()
    {
        opertaionManager.SetData();
        yield break;
    }

    public void Select()
    {
        opertaionManager.SetData();
    }

    public static UISelectMusicType Instance
    {
        get
        {
            return _Instance;
        }
    }
}
