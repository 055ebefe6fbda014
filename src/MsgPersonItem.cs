// One row of a private conversation's list (sender, time, sending state): a channel row, whose
// message's send callback (called by tabP2P.SendMessage) sets the sending state.
public class MsgPersonItem : MsgBaseItem
{
}
