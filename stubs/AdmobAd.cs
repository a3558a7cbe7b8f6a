// Stand-in for the ad plugin's AdmobAd and AdmobAdAgent, an ad service that is not rebuilt here.
// It reaches no network, so no ad comes unless the start raises its event.
using System;
using System.Reflection;
using UnityEngine;

public class AdmobAd {
    static readonly AdmobAd instance = new AdmobAd();

    public static AdmobAd Instance()
    {
        return instance;
    }

    public void ShowInterstitialAd()
    {
        Console.WriteLine("interstitial shown");
    }
}

public static class AdmobAdAgent {
#pragma warning disable CS0067 // raised by name, in Raise
    public static event Action OnReceiveAd;
    public static event Action<string> OnFailedToReceiveAd;
    public static event Action OnPresentScreen;
    public static event Action OnDismissScreen;
    public static event Action OnLeaveApplication;
    public static event Action OnReceiveAdInterstitial;
    public static event Action<string> OnFailedToReceiveAdInterstitial;
    public static event Action OnPresentScreenInterstitial;
    public static event Action OnDismissScreenInterstitial;
    public static event Action OnLeaveApplicationInterstitial;
    public static event Action OnAdShown;
    public static event Action OnAdHidden;

    /// <summary>
    /// The first object is kept and found set; a later one is removed (deactivated).
    /// </summary>
    public static void RetainGameObject(ref bool found, GameObject go)
    {
        if (found)
        {
            go.SetActive(false);
        }
        found = true;
    }

    /// <summary>
    /// Raises the event of that name, as the ad network would. False when there is no such event.
    /// </summary>
    public static bool Raise(string eventName, string message)
    {
        FieldInfo field = typeof(AdmobAdAgent).GetField(eventName, BindingFlags.Static | BindingFlags.NonPublic);
        if (field == null)
            return false;
        Delegate handler = (Delegate)field.GetValue(null);
        handler?.DynamicInvoke(field.FieldType == typeof(Action<string>) ? new object[] { message } : null);
        return true;
    }
}
