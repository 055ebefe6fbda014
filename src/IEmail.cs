// stands for: IEmail
public interface IEmail
{
}
