// Stands in for the missing Panel_JobChangingSystem: the job line overview.
using UnityEngine;

public class Panel_JobChangingSystem : IPanel
{
}
