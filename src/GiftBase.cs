/*
 * Declares no behaviour, only the UI references, prop arrays and success callback that a purchase
 * panel needs, so subclasses such as ShopSecondSurePanel share these fields and their Inspector
 * wiring.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Purchase panel filled by PayUIConfigurator; PayCallbackSuccess runs on a successful purchase.
/// </summary>
public class GiftBase : PanelBase
{
    public Text titleText;
    public Text hint1Text;
    public Outline hint1Outline;
    public Text hint2Text;
    public Text[] propCountText;
    public Image[] propImage;
    public int[] propCountArray;
    public int[] propTypeArray;
    public RectTransform cancleBtn;
    public RectTransform sureBtn;
    public Text sureText;
    public RectTransform buttonArea;
    public Text areaSureText;
    public GameObject closeObj;
    public GameObject LiBaoHeiCloseObj;

    /// <summary>
    /// A public delegate field, so it stays null until something assigns it and any holder of the
    /// panel can replace it.
    /// </summary>
    public Action PayCallbackSuccess;
}
