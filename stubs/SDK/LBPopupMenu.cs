// Stand-in for the maker's SDK game menu (prefab UI/PopupMenu): but_menu_open opens or closes the Buttons row; every button's tap goes on to PopupMenu.
using System;
using UnityEngine;

public class LBPopupMenu : MonoBehaviour {

    public static LBPopupMenu Current;

    public UIAtlas ButtonAtlas;
    public int ButtonDepth = 10;

    public event Action OnOpenMenu;
    public event Action OnCloseMenu;

    bool mIsOpen;

    void Awake() {
        Current = this;
    }

    void OnDestroy() {
        if (Current == this) {
            Current = null;
        }
    }

    // Every button's onClick; UIButton.current is the tapped one.
    public void OnButtonClick() {
        if (UIButton.current.name == "but_menu_open") {
            if (mIsOpen) {
                CloseMenu();
            } else {
                mIsOpen = true;
                WJUtils.FindGameObjectByName(gameObject, "Buttons").SetActive(true);
                if (OnOpenMenu != null) OnOpenMenu();
            }
        }
        PopupMenu menu = GetComponent<PopupMenu>();
        if (menu != null) {
            menu.OnPopupMenuClick(this);
        }
    }

    public void CloseMenu(bool animated = true) {
        if (!mIsOpen) {
            return;
        }
        mIsOpen = false;
        WJUtils.FindGameObjectByName(gameObject, "Buttons").SetActive(false);
        if (OnCloseMenu != null) OnCloseMenu();
    }

    // A removed button stays hidden.
    public void RemoveButton(string name) {
        GameObject button = WJUtils.FindGameObjectByNameInAllChildren(gameObject, name);
        if (button != null) {
            button.SetActive(false);
        }
    }
}
