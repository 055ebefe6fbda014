// The project's ActivityState enum (missing from the tree): state of an activity-journal entry.
public enum ActivityState
{
    None,
    Lock,
    Unlock,
    Active,
    Finish,
}
