/*
 * Looks up objects in a GameObject hierarchy by exact name, including inactive objects; the first
 * match in Unity's returned order wins.
 */
using UnityEngine;
 

 
public class Helper
{
    public static GameObject GetGameObject(GameObject root, string name)
    {
        // GetComponentsInChildren includes root itself, so root can match by its own name; if
        // nothing matches, null is returned.
        Component[] components = root.GetComponentsInChildren(typeof(Transform), true);
        for(int i=0,max=components.Length;i<max;i++)
        {
            if (components[i].name == name)
            {
                return components[i].gameObject;
            }
        }
        return null;
    }
    public static Component GetComponent(GameObject root, string name, System.Type type)
    {
        // Components on root are checked before the wider hierarchy search; when nothing matches,
        // an error is logged and null is returned.
        Component[] components = root.GetComponents(type);
       int max=components.Length;
        for(int i=0;i<max;i++)
        {
            if (components[i].transform.name == name)
            {
                return components[i];
            }
        }
        components = root.GetComponentsInChildren(type, true);
        max=components.Length;
        for(int i=0;i<max;i++)
        {
            if (components[i].transform.name == name)
            {
                return components[i];
            }
        }
        Debug.LogError("no component under "+root.name+" with name:" + name);
        return null;
    }
    public static Component[] GetComponents(GameObject root, System.Type type)
    {
        Component[] components1 = root.GetComponents(type);
        Component[] components2 = root.GetComponentsInChildren(type,true);
        int length = components1.Length + components2.Length;

        Component[] retComponents = new Component[length];

        for (int i=0;i<components1.Length;i++)
        {
            retComponents[i] = components1[i];
        }

        for(int i=0;i<components2.Length;i++)
        {
            retComponents[i+components1.Length] = components2[i];
        }

        return components2;
    }
}
