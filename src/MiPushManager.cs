/*
 * Receives push-message JSON strings in ReceiveMiMessage, parses them with LitJson, and branches
 * on the "type" field. Type "0" (friend run with steps and userName) and type "2" (system message)
 * are appended to the shared MD.pushListData and refresh UISystemInfo. Type "1" shows its message
 * on UIAnnouncement and is not stored. Each UI singleton is checked for null first.
 */
using LitJson;
using UnityEngine;

// 小米推送管理者
//-----------------------------------------------------------------------------
public class MiPushManager : MonoBehaviour 
{
    void ReceiveMiMessage(string jsonString)
    {
        Debug.Log("recv----message-----" + jsonString);
        JsonData jsonObject = JsonMapper.ToObject(jsonString);
        DataClass.JGPushData messege = new DataClass.JGPushData();
        // A missing "type" key or a non-string value makes LitJson throw, which ends the handler
        // before any list or UI update.
        messege.type = (string)jsonObject["type"];

        if (messege.type == "0")
        {
            messege.steps = (string)jsonObject["steps"];
            messege.userName = (string)jsonObject["userName"];

            // 这样的好友跑步消息，缓存有条数上限
            if (MD.pushListData.Count > 5)
            {
                MD.pushListData.RemoveAt(0);
            }

            // 将文件Json数据放到内存中
            MD.pushListData.Add(messege);
            if (UISystemInfo.Instance != null)
            {
                UISystemInfo.Instance.Show();
            }
        }

        if (messege.type == "1")
        {
            // 公告消息
            messege.message = (string)jsonObject["message"];
            if (UIAnnouncement.Instance != null)
            {
                UIAnnouncement.Instance.Show(messege.message);
            }
        }

        if (messege.type == "2")
        {
            // 系统推送，消息
            messege.message = (string)jsonObject["message"];
            // This is the same cap on the same list, so friend-run and system messages push each
            // other out in arrival order.
            if (MD.pushListData.Count > 5)
            {
                MD.pushListData.RemoveAt(0);
            }
            MD.pushListData.Add(messege);
            if (UISystemInfo.Instance != null)
            {
                UISystemInfo.Instance.Show();
            }
        }
    }
}
