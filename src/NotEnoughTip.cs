/*
 * Shows a short "not enough" tip for a pay type. Show picks the message, blocks player touch
 * input, shows the text and background, and pops the text in with a scale tween. It then starts
 * the Hide coroutine, which after one second hides both objects and restores touch input.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class NotEnoughTip : SingletonMonoBehaviour<NotEnoughTip> {

    public Text tipText;
    public GameObject BgImage;

    public void Show(PayType type)
    {
        // Ignores the call while the 0.5 s pop-in tween is still running, so rapid repeat calls
        // don't restart the animation or stack extra timers.
        if (DOTween.IsTweening(tipText.transform))
            return;
        // Touch stays off until Hide runs, so the tip can't be tapped through while it is visible.
        PlayerController.Instance.playerInputController.isCanTouch = false;
        tipText.gameObject.SetActive(true);
        BgImage.gameObject.SetActive(true);
        tipText.text = GetNameByItemType(type);
        tipText.transform.localScale = Vector3.zero;
        tipText.transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBack);
        StartCoroutine("Hide");
    }

    IEnumerator Hide()
    {
        yield return new WaitForSeconds(1f);
        tipText.transform.localScale = Vector3.zero;
        tipText.gameObject.SetActive(false);
        BgImage.gameObject.SetActive(false);
        PlayerController.Instance.playerInputController.isCanTouch = true;
    }

    private string GetNameByItemType(PayType type)
    {
        Debug.Log("PayType: " + type);
        // Key packs, crystal packs plus the limited-time gift, and the upgrade gift each map to
        // their own message; any other type falls back to the key-pack message.
        switch (type)
        {
            case PayType.EighteenKey:
            case PayType.OneHundredTwentyFiveKey:
            case PayType.ThreeHundredTwentyFiveKey:
            case PayType.SevenHundredKey:
                return "飞弹不足";
            case PayType.EightyCrystal:
            case PayType.OneHundredSixtyCrystal:
            case PayType.TwoHundredFortyCrystal:
            case PayType.LimitedTimeGift:
                return "水晶不足";
            case PayType.UpgradeGift:
                return "材料不足";
            default:
                return "飞弹不足";
        }
    }
}
