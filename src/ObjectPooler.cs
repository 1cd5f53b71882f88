/*
 * Reuses copies of one prefab: Start creates pooledAmount inactive instances, and GetPooledObject
 * returns the first inactive one, adding one new instance when all of them are active.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPooler : MonoBehaviour
{
    public GameObject pooledObject;
    public int pooledAmount;

    List<GameObject> pooledObjects;

// Use this for initialization
    void Start ()
    {
        pooledObjects = new List<GameObject>();

         for (int i = 0; i < pooledAmount; i++)
         {
            GameObject obj = (GameObject)Instantiate(pooledObject);
            obj.SetActive(false);
            pooledObjects.Add(obj);
         }
    }

    /// <summary>
    /// The returned object is still inactive, so the caller must activate it; a second call before
    /// that returns the same object.
    /// </summary>
    public GameObject GetPooledObject()
    {
        for (int i = 0; i < pooledObjects.Count; i++)
        {
            if (!pooledObjects[i].activeInHierarchy)
            {
                return pooledObjects[i];
            }
        }
       
        GameObject obj = (GameObject)Instantiate(pooledObject);
        obj.SetActive(false);
       pooledObjects.Add(obj);
        return obj;
    }
}
