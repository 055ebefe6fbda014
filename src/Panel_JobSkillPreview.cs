// Stands in for the missing Panel_JobSkillPreview: a job's skills before the job change.
using UnityEngine;

public class Panel_JobSkillPreview : IPanel
{
}
