using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Api.Mediation.UnityAds;
using Velrotra_blockout;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    BannerView bannerView;
    InterstitialAd interstitial;
    RewardBasedVideoAd rewardBasedVideo;
    
    private bool bannerLoaded = false;
    private bool interFailed = false;
    
    private string appId = "ca-app-pub-0000000000000000~0000000000";
    
    private string adIdB = "ca-app-pub-0000000000000000/0000000000";
    private string adIdI = "ca-app-pub-0000000000000000/0000000001";
    private string adIdR = "ca-app-pub-0000000000000000/0000000002";

    public static bool loaded = false;
    // Start is called before the first frame update
    void Start()
    {
        // Only the first AdsManager to start sets up ads; the static flag makes later instances
        // return here, so the SDK is initialised and the reward handlers are subscribed only once.
        if(loaded)
            return;
        DontDestroyOnLoad(gameObject);
        //MobileAd은 전역 속성 설정을 위한 static 클래스
        
        loaded = true;
        // 앱 배경에 있을 때 광고와 관련된 오디오를 일시정지하려면 다음 코드를 사용하세요.
        // iOS에서만 필요합니다. Android에서는 자동으로 처리됩니다.
        MobileAds.SetiOSAppPauseOnBackground(true);
        //광고를 위한 admob SDK 초기화
        MobileAds.Initialize(appId); //앱ID를 통해 Initialize
        
        UnityAds.SetGDPRConsentMetaData(true);

        RequestBanner();
        RequestInterstitial(); //광고를 로드할 첫 번째 전면 광고.
        
        //Rewarded Video
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;
        // 보상형 광고가 닫히고 나면 다시 로드
        this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
        // RewardBasedVideoAd.Instance is a shared object, so these handlers are added only once,
        // relying on the guard above.
        this.rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
           
        RequestRewardBasedVideo();
         
    }

    private void RequestBanner()
    {
        // 배너 광고 단위 이니셜라이징
        if (bannerView != null)
        {
            // Destroy the old view before replacing it so only one banner exists at a time.
            bannerView.Destroy();
        }
        //새 밴드 뷰 객체 생성
        bannerView = new BannerView(adIdB, AdSize.SmartBanner , AdPosition.Bottom);
        
        //Register for ad events ad이벤트의 콜백에 메서드 할당
        bannerView.OnAdLoaded += bannerHandleOnAdLoaded;
        bannerView.OnAdFailedToLoad += bannerHandleOnAdFailedToLoad;
        bannerView.OnAdClosed += bannerHandleOnAdClosed;
        
        //Instantiate Request Object for banner
        AdRequest request = new AdRequest.Builder().Build();
        
        //load request into banner
        bannerView.LoadAd(request);
    }
    
    public void bannerHandleOnAdLoaded(object sender, EventArgs args)
    {
        // This flag is set only by a load and cleared by a failure; CheckBanner requests a new
        // banner whenever it is false.
        bannerLoaded = true;
        bannerView.Show();
    }

    public void bannerHandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        bannerLoaded = false;
    }
    
    public void bannerHandleOnAdClosed(object sender, EventArgs args)
    {
        RequestBanner();
    }

    public void CheckBanner()
    {
        if (!bannerLoaded)
        {
            RequestBanner();
        }
    }

    private void RequestInterstitial()
    {
        //전면 광고 단위 초기화
        if (interstitial != null)
        {
            interstitial.Destroy();
        }
        
        interstitial = new InterstitialAd(adIdI);
        
        //이벤트에 즉시 처리방식 할당
        interstitial.OnAdClosed += interstitialHandleOnAdClosed;
        //Instantiate Request Object
        AdRequest request = new AdRequest.Builder().Build();
        
        interstitial.LoadAd(request);
    }
    
    public void interstitialHandleOnAdClosed(object sender, EventArgs args)
    {
        RequestInterstitial(); // 광고 닫히고 나면 새로운 광고 로드
        // ShowInterstitial hides the banner before showing, so it is shown again here.
        bannerView.Show(); // 전면광고가 닫힐때 배너 보이기
    }
    
    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            bannerView.Hide();
            interstitial.Show();
        }
        else
        {
            // Nothing is shown on this call; the interstitial is only requested for a later
            // attempt.
            RequestInterstitial();
        }
    }
    
    private void RequestRewardBasedVideo()
    {
        AdRequest request = new AdRequest.Builder().Build();
        rewardBasedVideo.LoadAd(request ,adIdR);
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        // Load the next video right after one closes so it is ready for the next request.
        RequestRewardBasedVideo();
    }
 
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        Debug.Log("rewarded");
        
        // Each completed video adds exactly one hint, saved under "tipRemain" and written to disk
        // by PlayerPrefs.Save.
        GameData.getInstance().tipRemain++;
        PlayerPrefs.SetInt("tipRemain", GameData.instance.tipRemain);

        GameData.instance.main.refreshView();
        PlayerPrefs.Save();
    }
    
    public void ShowRewardBasedVideo()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
        else
        {
            RequestRewardBasedVideo();
        }
    }

    public bool IsRewardLoaded()
    {
        return rewardBasedVideo.IsLoaded();
    }
    void OnDestroy()
    {
        if (bannerView != null)
        {
            bannerView.Destroy();
        }

        if (interstitial != null)
        {
            interstitial.Destroy();
        }
    }
}
