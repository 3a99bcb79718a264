// Stand-in for NGUI's UILabel: a widget whose text the game sets; nothing is drawn.
public class UILabel : UIWidget
{
    public string text = string.Empty;
}
