// The hooks a panel offers the tutorial guide (missing from the tree): the panel calls Done when the
// guided action is done and Back(n) when the player leaves it, going back n steps; GuideManager sets them.
public class GuideCallBackWrapper
{
    public delegate void DoneCallBack();
    public delegate void BackCallBack(int step);

    public DoneCallBack Done;
    public BackCallBack Back;
    public int BackStep = 1;
}
