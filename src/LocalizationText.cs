using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits beside a Text and holds its string for each LanguageType, in the enum's order.
/// </summary>
public class LocalizationText : MonoBehaviour
{
    public string[] texts;

    public void ApplyLocalization(LanguageType type)
    {
        GetComponent<Text>().text = texts[(int)type];
    }
}
