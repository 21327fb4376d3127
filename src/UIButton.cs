using UnityEngine;

/// <summary>
/// 按钮动态效果
/// </summary>
public class UIButton : MonoBehaviour
{
    /// <summary>
    /// 选中状态，Scale
    /// </summary>
    [SerializeField]
    private Vector3 v3_SelectScale = new Vector3(1.1f, 1.1f, 1.1f);

    /// <summary>
    /// 选中
    /// </summary>
    public void SelectScale()
    {
        // Only sets the scale outright with no tween; DeSelectScale resets it to one.
        transform.localScale = v3_SelectScale;
    }

    /// <summary>
    /// 未选中
    /// </summary>
    public void DeSelectScale()
    {
        transform.localScale = Vector3.one;
    }
}
