using UnityEngine;

public class ResourcesLoadManager : SingletonBase<ResourcesLoadManager>
{
    /// <summary>
    /// Returns a new instance of the prefab folder/name from Resources.
    /// </summary>
    public GameObject Load(string folder, string name)
    {
        return Object.Instantiate(Resources.Load<GameObject>(folder + "/" + name));
    }
}
