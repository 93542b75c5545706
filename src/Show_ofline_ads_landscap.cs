using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The studio's own house ads for its other games, with no ad network: each call shows the next
/// game, and the download button opens the store page of the game shown.
/// </summary>
public class Show_ofline_ads_landscap : MonoBehaviour
{
    public static Show_ofline_ads_landscap instance { get; set; }

    public Sprite[] icons;
    public Sprite[] banners;
    public string[] store_ids;
    int shown = -1;

    void Awake()
    {
        instance = this;
    }

    public void ShowOfflineAds(Image image)
    {
        shown = (shown + 1) % store_ids.Length;
        image.sprite = banners[shown];
    }

    public void ShowOfflineAds1(Image icon, Image banner)
    {
        shown = (shown + 1) % store_ids.Length;
        icon.sprite = icons[shown];
        banner.sprite = banners[shown];
    }

    public void ClickonDownloadButton()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + store_ids[shown]);
    }
}
