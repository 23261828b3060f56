/*
 * Creates an Android plugin object on Awake, requests an interstitial with the unit id, and each
 * frame polls it, showing the ad once it has loaded.
 */
using UnityEngine;

[System.Serializable]
public class AdmobInterstitial : MonoBehaviour {
    [System.NonSerialized]
    private static AdmobInterstitial s_Controller;
    [System.NonSerialized]
    private static AndroidJavaObject jo;
    [System.NonSerialized]
    private static int iTime;
    [System.NonSerialized]
    public static string InterUnit_Id = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    
    /// <summary>
    /// Cleared after the first display, so each instance shows the ad at most once.
    /// </summary>
    public bool bol_;
    
    public AdmobInterstitial() {
        this.bol_ = true;
    }
    
    public virtual void Awake() {
        this.a = 0;
        s_Controller = this;
        jo = new AndroidJavaObject("com.example.googleplayplugin.playads");
        jo.Call("playintads", InterUnit_Id);
    }
    
    public virtual void Update() {
        // The loaded check is evaluated first, so it calls into Java every frame.
        if (jo.Call<bool>("isInterstitialLoaded") && this.bol_) {
            this.bol_ = false;
            jo.Call("displayInterstitial");
        }
    }
    
    public int a;
}
