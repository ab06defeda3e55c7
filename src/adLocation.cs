/// <summary>
/// The game locations at which AdsManager.showAd shows an ad.
/// </summary>
public enum adLocation
{
    MainMenu,
    Loading,
    LevelComplete,
    LevelFail,
    RewardedVideo
}
