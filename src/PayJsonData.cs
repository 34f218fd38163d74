/*
 * Deserializes the PayJsonData text asset into a map from pay type name to PayInfo when Instance
 * is first used. Each getter reads one field of that entry, and an unknown name throws
 * KeyNotFoundException.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Texts, colours and content of each pay type by name, from Resources/PayJsonData.json. Hints and
/// button texts hold "￥" where the price goes; content is "propType*count|...".
/// </summary>
public class PayJsonData : SingletonBase<PayJsonData>
{
    public class PayInfo
    {
        public string Title;
        public string Hint1;
        public string Hint2;
        public float[] Hint1Color;
        public float[] Hint1OutlineColor;
        public string Content;
        public string ButtonText;
    }

    /// <summary>
    /// Runs with the constructor; a missing resource makes Resources.Load return null and this line
    /// throw.
    /// </summary>
    private Dictionary<string, PayInfo> payDic = JsonConvert.DeserializeObject<Dictionary<string, PayInfo>>(Resources.Load<TextAsset>("PayJsonData").text);

    public string GetTitle(string type)
    {
        return payDic[type].Title;
    }

    public string GetHint1(string type)
    {
        return payDic[type].Hint1;
    }

    public string GetHint2(string type)
    {
        return payDic[type].Hint2;
    }

    public Color GetHint1Color(string type)
    {
        return ToColor(payDic[type].Hint1Color);
    }

    public Color GetHint1OutlineColor(string type)
    {
        return ToColor(payDic[type].Hint1OutlineColor);
    }

    public string GetContent(string type)
    {
        return payDic[type].Content;
    }

    public string GetButtonText(string type)
    {
        return payDic[type].ButtonText;
    }

    /// <summary>
    /// Reads indexes 0 to 3, so [1, 0.85, 0.2, 1] gives Color(1, 0.85, 0.2, 1); extra values are
    /// ignored and fewer throw.
    /// </summary>
    private Color ToColor(float[] rgba)
    {
        return new Color(rgba[0], rgba[1], rgba[2], rgba[3]);
    }
}
