using UnityEngine;

/// <summary>
/// UI 抖动功能 (ApplicationScene: 添加ui抖动功能): added to the UI Root; nothing here starts a shake.
/// </summary>
public class UIRootCamera : MonoBehaviour
{
}
