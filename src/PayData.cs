using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Price of each pay type, from Resources/PayData.json.
/// </summary>
public class PayData : SingletonBase<PayData>
{
    private Dictionary<string, float> costDic = JsonConvert.DeserializeObject<Dictionary<string, float>>(Resources.Load<TextAsset>("PayData").text);

    public float GetCost(PayType type)
    {
        return costDic[type.ToString()];
    }
}
