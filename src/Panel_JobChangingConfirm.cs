// Stands in for the missing Panel_JobChangingConfirm: the job change confirmation.
using UnityEngine;

public class Panel_JobChangingConfirm : IPanel
{
}
