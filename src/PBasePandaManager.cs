using UnityEngine;

/// <summary>
/// 熊猫管理基类: 与 PBaseScene 一样把 Awake/Start/OnDestroy 交给子类的 Super 方法.
/// </summary>
public class PBasePandaManager : MonoBehaviour
{
    void Awake()
    {
        SuperAwake();
    }

    void Start()
    {
        SuperStart();
    }

    void OnDestroy()
    {
        SuperDestroy();
    }

    protected virtual void SuperAwake()
    {
    }

    protected virtual void SuperStart()
    {
    }

    protected virtual void SuperDestroy()
    {
    }
}
