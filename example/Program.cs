// Does Unity's part: builds the scene's object, calls Start, uses the ads, calls OnDestroy.
using System;
using UnityEngine;
using UnityEngine.UI;
using Velrotra_blockout;

GameObject game = new GameObject();
Text tipText = game.AddComponent<Text>();
game.AddComponent<Main>().tipText = tipText;
AdsManager ads = game.AddComponent<AdsManager>();
game.SendMessage("Start");

ads.CheckBanner();
ads.ShowInterstitial();
Console.WriteLine("reward loaded: " + ads.IsRewardLoaded());
ads.ShowRewardBasedVideo();
Console.WriteLine("hints: " + tipText.text);
game.SendMessage("OnDestroy");
