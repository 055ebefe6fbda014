/// <summary>
/// A circular doubly linked list: the list object keeps Head and Tail, every node keeps its Data
/// and its Prev and Next neighbours (Tail.Next is Head and Head.Prev is Tail).
/// </summary>
public class DbNode<T>
{
    public T Data { get; set; }
    public DbNode<T> Prev { get; set; }
    public DbNode<T> Next { get; set; }
    public DbNode<T> Head { get; set; }
    public DbNode<T> Tail { get; set; }

    public DbNode()
    {
    }

    public DbNode(T data)
    {
        Data = data;
    }

    public void Append(T data)
    {
        DbNode<T> node = new DbNode<T>(data);
        if (Head == null)
        {
            Head = node;
            Tail = node;
        }
        node.Prev = Tail;
        Tail.Next = node;
        Tail = node;
        Tail.Next = Head;
        Head.Prev = Tail;
    }

    public void Clear()
    {
        Head = null;
        Tail = null;
    }

    public int GetLength()
    {
        if (Head == null)
            return 0;
        int length = 1;
        for (DbNode<T> node = Head; node.Next != Head; node = node.Next)
            length++;
        return length;
    }

    /// <summary>The data at index i from Head, or the default when i is outside the list.</summary>
    public T GetItemAt(int i)
    {
        if (i < 0 || i >= GetLength())
            return default(T);
        DbNode<T> node = Head;
        for (; i > 0; i--)
            node = node.Next;
        return node.Data;
    }
}
