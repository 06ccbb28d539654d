/*
 * A shared Instance whose ShowUnityAdd shows an ad through Unity Ads.
 */
using UnityEngine.Advertisements;

public class AdsManager {
    public static AdsManager Instance = new AdsManager();

    public virtual void ShowUnityAdd() {
        Advertisement.Show();
    }
}
