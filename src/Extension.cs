/*
 * Extension helpers: singleton shortcuts, 2D rotation toward a point, float rounding, layer-mask
 * tests, rich-text color and size tags, Roman numerals, int-list persistence through SavePrefs,
 * JSON-based equality and sentence casing.
 */
using System.Collections.Generic;
using UnityEngine;



public static class Extension {

    /// <summary>
    /// Ignores the receiver and only returns the Map_Sub singleton.
    /// </summary>
    public static map.Map_Sub map_Sub(this MonoBehaviour m) {
        return map.Map_Sub.Instance;
    }

    public static GamePlay_Control gamePlay_Control(this Object m) {
        return GamePlay_Control.Instance;
    }


    public static void LookAt(this GameObject g, Vector3 posLookAt)
    {
        Vector3 pos_this = g.transform.position;

        // Matching z keeps the direction vector in the XY plane, so only the 2D angle is measured.
        posLookAt.z = pos_this.z;
        //góc lệch tính từ phương trục ngang
        float rot_z = Vector2.Angle(posLookAt - pos_this, Vector2.right);
        // Vector2.Angle is unsigned (0..180), so the sign comes from whether the point is below;
        // e.g. a point straight below gives -90.
        if (posLookAt.y < pos_this.y) rot_z = -rot_z;
        g.transform.eulerAngles = new Vector3(0, 0, rot_z);
    }

    public static float Round(this float x,int countDecimal) {
        float countPow = Mathf.Pow(10,countDecimal);
        // Example: 3.14159.Round(2) scales by 100 to 314.159, rounds to 314, then divides back to
        // 3.14.
        return Mathf.Round(x * countPow) / countPow;
    }

    public static void SetLight(this SpriteRenderer s, float value) {
        // Equal R, G and B give a gray tint from 0 (black) to 1 (white), with alpha forced to 1.
        s.color = new Color(value, value, value,1);
    }

    public static bool CompareLayer(this GameObject g, LayerMask layerMask)
    {
        // True when the object's layer bit is already in the mask, because OR-ing it in leaves the
        // mask unchanged; e.g. layer 3 with mask 0b1000 gives true.
        return layerMask == (layerMask.value | (1 << g.layer));
    }

    public static LayerMask layerMask(this GameObject g)
    {
        // Builds a one-layer mask by converting the layer index to its name and back.
        return LayerMask.GetMask(LayerMask.LayerToName(g.layer));
    }

    public static bool Contains(this string[] ts, string t) {
        for (int i = 0; i < ts.Length; i++)
        {
            if (t == ts[i])
                return true;
        }
        return false;
    }

    public static string ToHex(this Color c) {
        return "#"+ColorUtility.ToHtmlStringRGBA(c);
    }

    public static string ForceColor(this string s, Color c) {
        string code = c.ToHex();
        return s.ForceColor(code);
    }

    public static string ForceColor(this string s, string codeColor) {
        return "<color="+codeColor+">"+s+"</color>";
    }

    public static string ForceSize(this string s,float size) {
        return "<size=" + size + ">" + s + "</size>";
    }

    /// <summary>
    /// Only 1..10 are mapped; any other value returns null.
    /// </summary>
    public static string GetRomanNumber(this int n) {
        string[] str = {
            "I","II","III","IV","V","VI","VII","VIII","IX","X"
        };
        if(n>0&&n<11)
            return str[n-1];
        return null;
    }

    /// <summary>
    /// Stores the count under key+"Count" and each item under key+"Value"+index, and LoadList reads
    /// the same keys. Entries past a shorter new count stay in storage but are never read back.
    /// </summary>
    public static void Save(this List<int> list,string key) {
        SavePrefs.SetInt(key + "Count", list.Count);
        for (int i = 0; i < list.Count; i++)
        {
            SavePrefs.SetInt(key + "Value" + i, list[i]);
        }
    }

    public static List<int> LoadList(string key) {
        List<int> list = new List<int>();
        int count = SavePrefs.GetInt(key + "Count", 0);
        for (int i = 0; i < count; i++)
        {
            list.Add(SavePrefs.GetInt(key + "Value" + i, 0));
        }
        return list;
    }

    /// <summary>
    /// Two objects count as equal when Newtonsoft serializes them to identical strings, so member
    /// order and formatting matter.
    /// </summary>
    public static bool JsonEquals(this object current,object obj)
    {
        if (obj == null) return false;
        return JsonParse.ToJson(current) == JsonParse.ToJson(obj);
    }

    /// <summary>
    /// Chuyển câu đóm về chữ cai viết hoa đầu câu
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    public static string SentenceCase(this string text)
    {
        // Built one character at a time: the first non-space character at the start and after each
        // period is upper-cased, and all others are lowered. Example: "hELLO. wORLD" becomes
        // "Hello. World".
        string str = "";
        bool next = true;
        for (int i = 0; i < text.Length; i++)
        {
            string stri = text[i].ToString();
            if (next && stri != " ") {
                next = false;
                stri = stri.ToUpper();
            }
            else stri = stri.ToLower();

            if (stri == ".") {
                next = true;
            }
            str += stri;
        }
        return str;
    }

}
