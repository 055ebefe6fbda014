// One step of a tutorial guide (missing from the tree): the class whose GuideDoneList/GuideBackList
// the step waits on, the child of its object to point at, and the text (a Message key or plain text).
public class GuideStep
{
    public string Target;
    public string Path;
    public string Text;
}
