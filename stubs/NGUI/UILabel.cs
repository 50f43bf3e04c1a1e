// Stand-in for NGUI's UILabel: a widget that shows a line of text.
public class UILabel : UIWidget
{
    public string text = string.Empty;
}
