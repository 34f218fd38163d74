/*
 * Base for UI panels. InitPanel subscribes to the language-change event and caches every
 * LocalizationText under the panel, including inactive ones, so a language switch reapplies all of
 * them; OnDestroy unsubscribes. ShowPanel activates the object and plays every active child
 * UIDotweenEffect, and HidePanel rewinds them. Only the first effect found carries a callback, so
 * ShowPanelCallBack runs, or the object is deactivated, when that effect finishes.
 */
using UnityEngine;
using System.Collections.Generic;

public class PanelBase : MonoBehaviour {
    /// <summary>
    /// Last language applied to this panel; a change event carrying the same language does nothing.
    /// </summary>
    protected LanguageType m_PanelLanguageType;
   private List<LocalizationText> localizationTextList = new List<LocalizationText>();
    /// <summary>
    /// 判断当前面板是否显示在场景中
    /// </summary>
    public bool IsActiveInScene
    {
        get
        {
            return this.gameObject.activeSelf && this.gameObject.activeInHierarchy;
        }
    }

    public virtual void InitPanel()
    {
        PlayerData.Instance.LanguageChangeEvent += LanguageChange;
        // The true argument includes inactive children, so hidden texts are also relocalized on a
        // language change.
        gameObject.GetComponentsInChildren<LocalizationText>(true, localizationTextList);
    }

    void OnDestroy()
    {
        PlayerData.Instance.LanguageChangeEvent -= LanguageChange;
    }

    void LanguageChange(LanguageType type)
    {
        if(m_PanelLanguageType == type)
            return;
        m_PanelLanguageType = type;
        for (int i = 0; i < localizationTextList.Count; i++)
        {
            localizationTextList[i].ApplyLocalization(type);
        }
    }

    protected void BeforeShowPanel()
    {
    }

    public virtual void ShowPanel()
    {
        if(!gameObject.activeSelf)
            gameObject.SetActive(true);
        // Only effects on active objects are found; with none found, ShowPanelCallBack is never
        // called.
        UIDotweenEffect[] uiEffectArray = gameObject.GetComponentsInChildren<UIDotweenEffect>();
        for (int i = 0; i < uiEffectArray.Length; i++)
        {
            if (i == 0)
            {
                uiEffectArray[i].DotweenEffectPlay(ShowPanelCallBack);
            }
            else
            {
                uiEffectArray[i].DotweenEffectPlay(null);
            }
        }
    }

    public virtual void ShowPanelCallBack()
    {
    }

    protected void AfterShowPanel()
    {
    }

    protected void BeforeHidePanel()
    {
    }

    public virtual void HidePanel()
    {
        // A panel that is already hidden, or whose parent is inactive, is left as it is.
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        // The panel is deactivated only by the first effect's rewind callback; with no active
        // effect, it stays active.
        UIDotweenEffect[] uiEffectArray = gameObject.GetComponentsInChildren<UIDotweenEffect>();
        for (int i = 0; i < uiEffectArray.Length; i++)
        {
            if (i == 0)
            {
                uiEffectArray[i].DotweenEffectRewind(HidePanelCallBack);
            }
            else
            {
                uiEffectArray[i].DotweenEffectRewind(null);
            }
        }
    }

    private void HidePanelCallBack()
    {
        gameObject.SetActive(false);
    }

    protected void AfterHidePanel()
    {
    }

    public virtual void CurrentFocusPanel()
    {
    }


    public virtual void Back()
    {
    }
}
