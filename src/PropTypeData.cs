using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Icon sprite name of each prop type, from Resources/PropTypeData.json.
/// </summary>
public class PropTypeData : SingletonBase<PropTypeData>
{
    private Dictionary<int, string> iconDic = JsonConvert.DeserializeObject<Dictionary<int, string>>(Resources.Load<TextAsset>("PropTypeData").text);

    public string GetPropIconName(int propType)
    {
        return iconDic[propType];
    }
}
