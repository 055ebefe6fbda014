// A confirmation put to the player: the prompt's values (args), whether yes is allowed, and what
using System;
using System.Collections.Generic;

// runs on the answer.
public class Ask
{
    public Action<bool, Action> callback;
    public List<object> args = new List<object>();
    public bool CanBeTrue;
}

// The same with an answer that carries the reply T.
public class Ask<T>
{
    public Action<bool, Action<T>> callback;
    public List<object> args = new List<object>();
    public bool CanBeTrue;
}
