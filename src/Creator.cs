using UnityEngine;

//从Resources创建界面
public class Creator
{
    /// <summary>
    /// Puts a copy of the Resources prefab of this name under /Canvas/Panel, keeping its local layout.
    /// </summary>
    public static GameObject New(string name)
    {
        return Object.Instantiate(Resources.Load<GameObject>(name), GameObject.Find("/Canvas/Panel").transform, false);
    }
}
