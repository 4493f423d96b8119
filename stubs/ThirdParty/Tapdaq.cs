// Stand-in for the Tapdaq ads SDK: a plain stand-in. No interstitial is ever available unless a
// test makes one available with MakeInterstitialAvailable(orientation), which raises
// hasInterstitialsAvailableForOrientation. ShowInterstitial prints the ad it would show;
// CloseInterstitial() and ClickInterstitial() let a test act as the player on the shown ad.
using UnityEngine;

public static class Tapdaq {
    public delegate void didCloseInterstitialDelegate();
    public delegate void didClickInterstitialDelegate();
    public delegate void hasInterstitialsAvailableForOrientationDelegate(string orientation);

    public static event didCloseInterstitialDelegate didCloseInterstitial;
    public static event didClickInterstitialDelegate didClickInterstitial;
    public static event hasInterstitialsAvailableForOrientationDelegate hasInterstitialsAvailableForOrientation;

    static bool available;

    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void Hook() {
        Engine.OnReset += ResetState;
    }

    static void ResetState() {
        available = false;
        didCloseInterstitial = null;
        didClickInterstitial = null;
        hasInterstitialsAvailableForOrientation = null;
    }

    public static void ShowInterstitial() {
        if (available) {
            available = false;
            Engine.Print("PHONE: Tapdaq shows an interstitial ad");
        } else {
            Engine.Print("PHONE: Tapdaq has no interstitial ad to show");
        }
    }

    // Test hook: an interstitial has loaded for that orientation.
    public static void MakeInterstitialAvailable(string orientation) {
        available = true;
        hasInterstitialsAvailableForOrientationDelegate handler = hasInterstitialsAvailableForOrientation;
        if (handler != null) {
            handler(orientation);
        }
    }

    // Test hook: the player closes the interstitial.
    public static void CloseInterstitial() {
        Engine.Print("PHONE: Tapdaq interstitial ad closed");
        didCloseInterstitialDelegate handler = didCloseInterstitial;
        if (handler != null) {
            handler();
        }
    }

    // Test hook: the player taps the interstitial.
    public static void ClickInterstitial() {
        Engine.Print("PHONE: Tapdaq interstitial ad clicked");
        didClickInterstitialDelegate handler = didClickInterstitial;
        if (handler != null) {
            handler();
        }
    }
}
