// Stands in for the missing Panel_JobChangingNew: the job change screen.
using UnityEngine;

public class Panel_JobChangingNew : IPanel
{
}
