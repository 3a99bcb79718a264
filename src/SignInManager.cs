/*
 * Scene-level singleton that CreateSignInUI uses to save a new sign-in record through
 * P050Scene.ChangeDays when today's is not stored yet. IsSignClosed returns false in every case,
 * and ChangeDays here has an empty body.
 */
using UnityEngine;
using System;

public class SignInManager : MonoBehaviour
{
    private static SignInManager _signInManager;
    public static SignInManager Instance
    {
        get
        {
            if (_signInManager == null)
            {
                // The first access searches the loaded scene, and the result stays in the static
                // field afterwards.
                _signInManager = FindObjectOfType<SignInManager>();
            }
            return _signInManager;
        }
    }

    private SignInContaiter mSignDaysContaiter;

    private GameEndEffect mGameEnd;

    public delegate void OnCloseSignIn();
    private OnCloseSignIn onCloseSignIn;

    public static bool IsSignClosed
    {
        get
        {
            return false;
        }
    }

    private bool isOpened = true;

    void Start()
    {

    }

    public static SignInManager CreateSignInUI(OnCloseSignIn callBack = null)
    {
        // When today's check-in is already saved, the callback runs at once; the scene's manager is
        // returned either way.
        if (SignInContaiter.mSignInfo.mTime == DateTime.Today)
        {
            if (callBack != null)
                callBack();
            return Instance;
        }
        // Today is not saved yet, so the shared ChangeDays writes the new date and streak; no
        // callback runs on this path.
        P050Scene.ChangeDays();
        return Instance;
    }

    public static void ChangeDays()
    {
    }

}
