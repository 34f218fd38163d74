using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Store version and button text setting, read from Resources/PlatformSetting.json.
/// </summary>
public class PlatformSetting : SingletonBase<PlatformSetting>
{
    public PayVersionItemType PayVersionType;

    /// <summary>
    /// "0" uses the per-type button text of the pay data, "1" to "3" a fixed label.
    /// </summary>
    public string PayButtonText;

    public PlatformSetting()
    {
        JsonConvert.PopulateObject(Resources.Load<TextAsset>("PlatformSetting").text, this);
    }
}
