/*
 * Fills the push-message rows from MD.pushListData. All rows are hidden first, and then one row is
 * shown per entry, in list order.
 */
using UnityEngine;

public class UISystemInfoPan : MonoBehaviour
{
    [SerializeField]
    private UISystemInfoItem[] items;

    private void Start()
    {
        Reset();
    }

    public void SetData()
    {
        // Reset runs first, so rows with no entry in the current list stay hidden.
        Reset();
        if (MD.pushListData.Count > 0)
        {
            for (int i = 0; i < MD.pushListData.Count; i++)
            {
                items[i].SetData(MD.pushListData[i]);
            }
        }
    }

    private void Reset()
    {
        for (int i = 0; i < items.Length; i++)
        {
            items[i].Reset();
        }
    }
}
