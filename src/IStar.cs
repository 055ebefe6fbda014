// One star of an ability book's attribute row: its place and whether it is solid (perfect).
public interface IStar
{
    int Position { get; set; }
    bool IsSolid { get; set; }
}
