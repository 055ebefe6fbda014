// Something that drops in dungeons: its icon, name and the dungeons that drop it.
using System.Collections.Generic;

public interface DropInfo
{
    string AtlasName { get; }
    string IconName { get; }
    string CNName { get; }
    List<IAccess> DropPosition { get; }
}
