/*
 * Handles running short of something tied to a pay type. In the ad-pay version it only shows
 * NotEnoughTip. Otherwise it opens the matching purchase panel and hands it the optional success
 * callback. For two of the types it also sends an analytics event carrying the player's score
 * multiple. Other types do nothing outside the ad version.
 */
using UnityEngine;
using System;

public class PropNotEnoughGift : SingletonBase<PropNotEnoughGift> {

    public  void ShowGift(PayType type,Action e=null)
    {
        if(PlayerData.Instance.GetIsAdPayVersion())
        {
            NotEnoughTip.Instance.Show(type);
        }else
        {
        switch (type)
        {
            case PayType.ThreeHundredTwentyFiveKey:
                {
                    ShopSecondSurePanel.Instance.InitData((int)PayType.ThreeHundredTwentyFiveKey);
                    // Assigning replaces any callback left from an earlier call, including with
                    // null when e is omitted.
                    ShopSecondSurePanel.Instance.PayCallbackSuccess = e;
                    UIManager.Instance.ShowPanel(PanelType.ShopSecondSurePanel);
                  
                }
                break;
            case PayType.OneHundredSixtyCrystal:
                {
                    ShopSecondSurePanel.Instance.InitData((int)PayType.OneHundredSixtyCrystal);
                    ShopSecondSurePanel.Instance.PayCallbackSuccess = e;
                    UIManager.Instance.ShowPanel(PanelType.ShopSecondSurePanel);
                    // The event carries a "Level" key paired with the player's score multiple as
                    // text.
                    CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Power_Less, new string[] {"Level",PlayerData.Instance.GetScoreMultiple().ToString() });
                }
                break;
            case PayType.LimitedTimeGift:
                {
                    LimitTimeGiftPanel.Instance.PayCallbackSuccess = e;
                    UIManager.Instance.ShowPanel(PanelType.LimitTimeGiftPanel);
                    // The same event layout as above, sent under the coin-shortage event type.
                    CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Coin_Less, new string[] {"Level",PlayerData.Instance.GetScoreMultiple().ToString() });
                }
                break;
            case PayType.UpgradeGift:
                {
                    UpgradeGiftPanel.Instance.PayCallbackSuccess = e;
                    UIManager.Instance.ShowPanel(PanelType.UpgradeGiftPanel);
                }
                break;

        }
        }
    }
}
