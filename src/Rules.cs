using System.Reflection;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tạo điều kiện
/// </summary>

[System.Serializable]
public class Rules : MonoBehaviour
{
    [HideInInspector]
    public List<string> allMethodNames = new List<string>();

    [SerializeField]
    private Object t;
    public Object target
    {
        get
        {
            return t;
        }

        // Only public methods are listed, inherited ones included, and overloads repeat the same
        // name.
        set
        {
            t = value;
            if (value != null)
            {
                MethodInfo[] methods = target.GetType().GetMethods();
                List<string> methodNames = new List<string>();

                for (int i = 0; i < methods.Length; i++)
                {
                    if (methods[i].ReturnType == typeof(bool)) {
                        methodNames.Add(methods[i].Name);
                    }
                }
                allMethodNames = methodNames;
            }
            else {
                // Clears the current list in place, while the non-null branch swaps in a new list.
                allMethodNames.Clear();
            }
        }
    }


    public Component component;
    [SerializeField]
    public string methodName;

    public bool Invoke() {
        // An unset target or name gives false. A name with no public match, or a method that needs
        // arguments, throws instead.
        if (target != null && methodName != null)
        {
            return (bool)FindMethod(target, methodName).Invoke(target, null);
        }
        return false;
    }


    public MethodInfo FindMethod(Object target, string methodName)
    {
        return target.GetType().GetMethod(methodName);
    }
}
