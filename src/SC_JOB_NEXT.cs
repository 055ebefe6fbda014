// The NextJob value of a Job row that ends its line.
public enum SC_JOB_NEXT
{
    FINAL = 0,
}
