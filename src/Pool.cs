/*
 * Singleton object pool keyed by GameObject name. Returned objects are kept in arrays that hold
 * null for empty slots. create reuses a stored object for the prefab's name or instantiates a new
 * one. flush puts an object back and grows its array when no slot is free. The name links the two
 * methods, so instances must keep their prefab's name.
 */
using UnityEngine;
using System.Collections.Generic;

public class Pool : MonoBehaviour{
   
    private Dictionary<string, GameObject[]> pools;

    public static Pool I;
    private void Awake()
    {
        if(I== null)
        {
            I = this;
        } else
        {
            Destroy(this);
        }

        pools = new Dictionary<string, GameObject[]>();
    }

    public void trace()
    {
        foreach(string key in pools.Keys)
        {
            Debug.Log(key);
        }
    }

    public GameObject create(GameObject prefab, Transform parent)
    {
        string name = prefab.name;
        GameObject obj = null;

        if(pools.ContainsKey(name))
        {
             
            GameObject[] entries = pools[name];

            for (int i=0; i<entries.Length; i++)
            {
                // Unity's bool test also treats destroyed objects as missing, so they are skipped.
                // The first usable entry is taken and its slot emptied.
                if(entries[i])
                {
                    obj = entries[i];
                    entries[i] = null;
                    break; 
                }
            }
        }

        if(!obj)
        {
            obj = Instantiate(prefab);
            // Naming the clone after the prefab lets flush file it under the same key that create
            // looks up.
            obj.name = name;
        }

        // A reused object is reparented here but is not reactivated or reset.
        obj.transform.parent = parent;

        return obj;
    }

    public void flush(GameObject obj)
    {
        string name = obj.name;

        bool rewrited = false;

        if(!pools.ContainsKey(name))
        {
            pools[name] = new GameObject[1];
        }

        GameObject[] entries = pools[name];
        int freePos = -1;
        // One pass finds the last empty slot and whether the object is already stored.
        for(int i=0; i<entries.Length; i++)
        {
            if(!entries[i])
            {
                freePos = i;
            }
            if(entries[i]==obj)
            {
                rewrited = true;
            }
        }

        // Example: entries [A, null, B] with obj C become [A, C, B]. Flushing A again leaves the
        // array unchanged.
        if(freePos!= -1)
        {
            if(!rewrited)
            { 
                entries[freePos] = obj;
                rewrited = true;
            }
        }


        if(!rewrited)
        {
            // When there is no free slot and the object is not stored, the entries are copied into
            // an array one longer with obj last; for example, [A, B] becomes [A, B, C].
            GameObject[] newEnries = new GameObject[entries.Length + 1];
            int j = 0;
            for(; j<entries.Length; j++)
            {
                newEnries[j] = entries[j];
            }
            newEnries[j] = obj;
            pools[name] = newEnries;

        } else
        {
            pools[name] = entries;
        }

        

    }
}
