/*
 * Forwards game calls to native functions linked into the iOS build, with one public static
 * wrapper for each native entry point. Each wrapper checks the running platform and calls its
 * extern only on iPhone players, passing the caller's string through unchanged. On every other
 * platform, including the Unity Editor, the call does nothing. No state is kept, so the wrappers
 * can be called in any order.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class Binder : MonoBehaviour {

    #region Plugin Functions

    /// <summary>
    /// The "__Internal" name makes the runtime look these symbols up in the executable's own
    /// statically linked native code instead of in a separate library, which is how iOS plugins are
    /// bound.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void _GCPosaljiSkor(string appSignature);

    [DllImport("__Internal")]
    private static extern void _Leaderboard(string appSignature);

    [DllImport("__Internal")]
    private static extern void _MoreApps(string appSignature);
    
    [DllImport("__Internal")]
    private static extern void _Kupi1(string appSignature);

    [DllImport("__Internal")]
    private static extern void _ProveriNet(string appSignature);

    [DllImport("__Internal")]
    private static extern void _ProveriNet2(string appSignature);

    [DllImport("__Internal")]
    private static extern void _ProveriReklame(string appSignature);

    [DllImport("__Internal")]
    private static extern void _PustiReklame(string appSignature);
     
    [DllImport("__Internal")]
    private static extern void _RestorePurchase(string appSignature);

    [DllImport("__Internal")]
    private static extern void _Reklame(string appSignature);

    [DllImport("__Internal")]
    private static extern void _FlurryNivoPoceo(string appSignature);

    [DllImport("__Internal")]
    private static extern void _FlurryEkran(string appSignature);

    #endregion
    
    /// <summary>
    /// The string is only marshalled to native code; nothing here reads or checks its value.
    /// </summary>
    public static void GCPosaljiSkor(string appSignature)
    {
        // Without this guard, calling the extern on a platform where the symbol is not linked in
        // would fail at runtime because the entry point cannot be resolved.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _GCPosaljiSkor(appSignature);
        }
    }
    public static void Leaderboard(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _Leaderboard(appSignature);
        }
    }
    public static void MoreApps(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _MoreApps(appSignature);
        }
    }
    public static void Kupi1(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _Kupi1(appSignature);
        }
    }
    public static void ProveriNet(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _ProveriNet(appSignature);
        }
    }

    public static void ProveriNet2(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _ProveriNet2(appSignature);
        }
    }

    public static void ProveriReklame(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _ProveriReklame(appSignature);
        }
    }

    /// <summary>
    /// Like the other wrappers it returns void, so callers get no result back through this call.
    /// </summary>
    public static void PustiReklame(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _PustiReklame(appSignature);
        }
    }

    public static void RestorePurchase(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _RestorePurchase(appSignature);
        }
    }

    public static void Reklame(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _Reklame(appSignature);
        }
    }

    public static void FlurryNivoPoceo(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _FlurryNivoPoceo(appSignature);
        }
    }
    /// <summary>
    /// On non-iPhone platforms this returns at once without touching native code.
    /// </summary>
    public static void FlurryEkran(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _FlurryEkran(appSignature);
        }
    }

}
