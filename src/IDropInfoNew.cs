// The ways of getting an item or currency.
using System.Collections.Generic;

public interface IDropInfoNew
{
    List<IAccessNew> DropActionList { get; }
}
