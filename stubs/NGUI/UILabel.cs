// Small working replacement of NGUI's UILabel (NGUI is the UI kit): a widget that shows text.
public class UILabel : UIWidget
{
    public string text = "";
}
