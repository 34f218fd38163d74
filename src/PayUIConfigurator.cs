/*
 * Fills a GiftBase panel for one pay type. Title, hints and hint colors come from PayJsonData
 * keyed by the enum name, and "￥" in the texts is replaced by the cost from PayData. The content
 * string is decoded into parallel arrays of item types and counts, which also drive the count
 * labels and icons. The platform's pay version then chooses the button layout and which close
 * object is shown.
 */
using UnityEngine;
using ConvertTool = Tools.ConvertTool;

public class PayUIConfigurator : SingletonBase<PayUIConfigurator>
{

    public void PayUIConfig(PayType type, GiftBase panel)
    {
        float cost = PayData.Instance.GetCost(type);
        panel.titleText.text = PayJsonData.Instance.GetTitle(type.ToString());
        panel.hint1Text.text = PayJsonData.Instance.GetHint1(type.ToString());
        // Replaces every "￥" with the cost's default float text, so a cost of 6 gives "6" and a
        // cost of 6.5 gives "6.5".
        panel.hint1Text.text = panel.hint1Text.text.Replace("￥", cost.ToString());
        panel.hint2Text.text = PayJsonData.Instance.GetHint2(type.ToString());
        panel.hint1Text.color = PayJsonData.Instance.GetHint1Color(type.ToString());
        panel.hint1Outline.effectColor = PayJsonData.Instance.GetHint1OutlineColor(type.ToString());
        string content = PayJsonData.Instance.GetContent(type.ToString());
        // Items are separated by '|' and each is written type*count. For example, "3*20|5*1" gives
        // type 3 with count 20 and type 5 with count 1.
        string[] contentArray = ConvertTool.StringToAnyTypeArray<string>(content, '|');
        panel.propCountArray = new int[contentArray.Length];
        panel.propTypeArray = new int[contentArray.Length];
        // The panel's propCountText and propImage must hold at least as many entries as there are
        // content items; int.Parse throws on a non-numeric field.
        for (int i = 0; i < contentArray.Length; i++)
        {
            string[] detailArray = ConvertTool.StringToAnyTypeArray<string>(contentArray[i], '*');
            panel.propTypeArray[i] = int.Parse(detailArray[0]);
            panel.propCountArray[i] = int.Parse(detailArray[1]);
            // The label shows the raw text after '*', not the parsed number.
            panel.propCountText[i].text = "X" + detailArray[1];
            panel.propImage[i].sprite = SpriteManager.Instance.GetSpriteByName(PropTypeData.Instance.GetPropIconName(panel.propTypeArray[i]));
        }
        // This layout uses separate cancel and confirm buttons placed at x ±135, keeping their y,
        // and hides the single button area.
        if (PlatformSetting.Instance.PayVersionType == PayVersionItemType.ShenHe)
        {
            panel.cancleBtn.gameObject.SetActive(true);
            panel.sureBtn.gameObject.SetActive(true);

            panel.cancleBtn.localPosition = new Vector3(-135,panel.cancleBtn.localPosition.y,0);
            panel.sureBtn.localPosition = new Vector3(135,panel.sureBtn.localPosition.y,0);

            panel.sureText.text = GetButtonText(type.ToString());
            panel.sureText.text = panel.sureText.text.Replace("￥", cost.ToString());

            panel.buttonArea.gameObject.SetActive(false);

            panel.closeObj.SetActive(true);
            panel.LiBaoHeiCloseObj.SetActive(false);
        }
        else if (PlatformSetting.Instance.PayVersionType == PayVersionItemType.LiBaoBai)
        {
            panel.cancleBtn.gameObject.SetActive(false);
            panel.sureBtn.gameObject.SetActive(false);
            panel.buttonArea.gameObject.SetActive(true);
            // A single tappable area, 720×380, keeps the normal close object.
            panel.buttonArea.sizeDelta = new Vector2(720,380);

            panel.closeObj.SetActive(true);
            panel.LiBaoHeiCloseObj.SetActive(false);

            panel.areaSureText.text = GetButtonText(type.ToString());
            panel.areaSureText.text = panel.areaSureText.text.Replace("￥", cost.ToString());
            
        }
        else if (PlatformSetting.Instance.PayVersionType == PayVersionItemType.LiBaoHei)
        {
            panel.cancleBtn.gameObject.SetActive(false);
            panel.sureBtn.gameObject.SetActive(false);
            panel.buttonArea.gameObject.SetActive(true);
            // A much taller 720×1800 area, paired with the alternate close object below.
            panel.buttonArea.sizeDelta = new Vector2(720,1800);

            panel.areaSureText.text = GetButtonText(type.ToString());
            panel.areaSureText.text = panel.areaSureText.text.Replace("￥", cost.ToString());

            panel.closeObj.SetActive(false);
            panel.LiBaoHeiCloseObj.SetActive(true);
        }
    }

    /// <summary>
    /// A PayButtonText of "1", "2" or "3" selects a fixed label; "0" and any other value use the
    /// per-type button text from PayJsonData.
    /// </summary>
    string GetButtonText(string type)
    {
        switch(PlatformSetting.Instance.PayButtonText)
        {
            case "0":
                {
                    return PayJsonData.Instance.GetButtonText(type);
                }
            case "1":
                {
                    return "立即购买";
                }
            case "2":
                {
                    return "立即抢购";
                }
            case "3":
                {
                    return "立即领取";
                }
            default:
                {
                    return PayJsonData.Instance.GetButtonText(type);
                }
        }

        
    }

}
