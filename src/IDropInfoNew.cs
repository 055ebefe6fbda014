using System.Collections.Generic;

// The ways of getting an item or currency.
public interface IDropInfoNew
{
    List<IAccessNew> DropActionList { get; }
}
