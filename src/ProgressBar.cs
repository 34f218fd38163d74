/*
 * Resizes its RectTransform along one axis to show progress between minLength and maxLength. Init
 * must run first to cache the RectTransform that SetProgress writes.
 */
using UnityEngine;

public class ProgressBar : MonoBehaviour
{
    public enum StretchType
    {
        Width,
        Height,
    }
    public int minLength;
    public int maxLength;
    public StretchType stretchType;

    private RectTransform m_RectTransform;

    public void Init()
    {
        m_RectTransform = GetComponent<RectTransform>();
    }

    /// <summary>
    /// 设置滚动进度条进度
    /// </summary>
    public void SetProgress(float value)
    {
        // Equal or inverted bounds log a warning and leave the size unchanged.
        if (maxLength <= minLength)
        {
            Debug.LogWarning("ProgressBar maxLength less than minLength");
            return;
        }
        float clampValue = Mathf.Clamp01(value);
        if (stretchType == StretchType.Width)
        {
            // With minLength 100, maxLength 500 and value 0.25, the width is 0.25 × 400 + 100 =
            // 200; values outside 0..1 are clamped first.
            m_RectTransform.sizeDelta = new Vector2(clampValue * (maxLength - minLength) + minLength, m_RectTransform.sizeDelta.y);
        }
        else if (stretchType == StretchType.Height)
        {
            m_RectTransform.sizeDelta = new Vector2(m_RectTransform.sizeDelta.x, clampValue * (maxLength - minLength) + minLength);
        }
    }
}
