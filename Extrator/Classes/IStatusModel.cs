namespace Extrator.Classes
{
    public interface IStatusModel
    {
    }
}
