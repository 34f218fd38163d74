/*
 * Player-wide state: language change broadcasts, the ad-pay version check and a score multiple
 * that starts at 1.
 */
using System;

public class PlayerData : SingletonBase<PlayerData>
{
    public event Action<LanguageType> LanguageChangeEvent;

    private int scoreMultiple = 1;

    public void ChangeLanguage(LanguageType type)
    {
        // Raising an event with no subscribers would throw, hence the null check.
        if (LanguageChangeEvent != null)
            LanguageChangeEvent(type);
    }

    public bool GetIsAdPayVersion()
    {
        return PlatformSetting.Instance.PayVersionType == PayVersionItemType.GuangGao;
    }

    public int GetScoreMultiple()
    {
        return scoreMultiple;
    }
}
