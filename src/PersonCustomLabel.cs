// The chat text label (an NGUI label that also draws emoticons).
public class PersonCustomLabel : UILabel
{
}
