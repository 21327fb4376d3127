/*
 * Reuses instances of one prefab: GetPooledGameObject returns the first inactive pooled object or
 * instantiates and records a new one, and Reset deactivates them all. The pool never shrinks.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 对象池
/// </summary>
public class NewObjectPooler : MonoBehaviour
{
    [SerializeField]
    private GameObject prefab;

    private List<GameObject> pooledObjects = new List<GameObject>();

    // 全部回收
    public void Reset()
    {
        for (int i = 0; i < pooledObjects.Count; i++)
        {
            pooledObjects[i].SetActive(false);
        }
    }

    // 取一个未激活的，没有就新建，由调用者激活
    public GameObject GetPooledGameObject()
    {
        for (int i = 0; i < pooledObjects.Count; i++)
        {
            if (!pooledObjects[i].activeSelf)
            {
                return pooledObjects[i];
            }
        }
        // A new instance keeps the prefab's active state, and while active it is not handed out
        // again.
        GameObject go = Instantiate(prefab);
        pooledObjects.Add(go);
        return go;
    }
}
