// Stand-in for the maker's SDK NGUI helpers: scrolls a scroll view by tweening its horizontal scroll bar.
using DG.Tweening;

public static class WJNGUITools {

    public static void MoveScrollView(UIScrollView view, float fraction, float seconds) {
        UIScrollBar bar = view.horizontalScrollBar;
        DOTween.To(() => bar.value, v => bar.value = v, fraction, seconds);
    }
}
