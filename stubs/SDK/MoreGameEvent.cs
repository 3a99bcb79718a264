// Stand-in for the maker's SDK more-games dialog event, as WJApplication.OnMoreGameEvent receives it.
public enum MoreGameEvent {
    Show,
    Selected,
    Close,
}
