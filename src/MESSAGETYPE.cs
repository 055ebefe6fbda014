// The message box kinds that Panel_MessageBox.SetMessage lays out (missing from the tree).
public enum MESSAGETYPE
{
    WAIT,
    INFO,
    YESNO,
    ALERT
}
