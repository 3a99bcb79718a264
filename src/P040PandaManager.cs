/*
 * Makes the panda blink forever by fading an "EyesClose" texture in and back out. The open-ended
 * loop starts at SuperStart, after SuperAwake has looked up the texture that BlinkClose needs.
 */
using UnityEngine;
using System;
using DG.Tweening;
public class P040PandaManager : PBasePandaManager
{
	private GameObject mEyeClose;

	protected override void SuperAwake()
    {
        base.SuperAwake();
        Initialize();
    }

	protected override void SuperStart()
    {
        base.SuperStart();
        BlinkClose();
    }

	protected override void SuperDestroy()
    {
        base.SuperDestroy();
    }

	protected void Initialize()
    {
        mEyeClose = WJUtils.FindGameObjectByName(gameObject, "EyesClose");
    }

	protected void BlinkClose()
    {
		// The integer Random.Range excludes its upper bound, so each wait is 5 to 8 whole seconds.
		int second = UnityEngine.Random.Range(5,9);
		mEyeClose.SetActive(true);

        mEyeClose.GetComponent<UITexture>().color = new Color(1, 1, 1, 0);
        // Fades alpha to 1 over 0.2 s after the wait, then back to 0 over 0.2 s; that second
        // tween's OnComplete calls BlinkClose again, so each round rolls a new delay and the loop
        // never stops.
        DOTween.ToAlpha(delegate { return mEyeClose.GetComponent<UITexture>().color; },
                        delegate(Color x) { mEyeClose.GetComponent<UITexture>().color = x; },
                        1, .2f).SetDelay(second).OnComplete(()=> {DOTween.ToAlpha(delegate { return mEyeClose.GetComponent<UITexture>().color; },
                        delegate(Color x) { mEyeClose.GetComponent<UITexture>().color = x; },
                        0, .2f).OnComplete(BlinkClose); });
    }
}
