using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Starts the sprite lookup and the panels under it, and shows a panel by its type.
/// </summary>
public class UIManager : SingletonMonoBehaviour<UIManager>
{
    private List<PanelBase> panelList = new List<PanelBase>();

    void Start()
    {
        SpriteManager.Instance.InitSpriteInfoList();
        gameObject.GetComponentsInChildren<PanelBase>(true, panelList);
        for (int i = 0; i < panelList.Count; i++)
        {
            panelList[i].InitPanel();
        }
    }

    /// <summary>
    /// Shows the panel whose class has the type's name.
    /// </summary>
    public void ShowPanel(PanelType type)
    {
        panelList.Find(panel => panel.GetType().Name == type.ToString()).ShowPanel();
    }
}
