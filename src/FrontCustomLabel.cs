// Stands in for the missing FrontCustomLabel: the chat text label (an NGUI label that also draws emoticons).
public class FrontCustomLabel : UILabel
{
}
