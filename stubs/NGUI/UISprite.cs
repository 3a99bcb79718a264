// Stand-in for NGUI's UISprite: a widget naming a sprite of an atlas; nothing is drawn.
public class UISprite : UIWidget
{
    public string spriteName;
}
