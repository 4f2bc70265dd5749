namespace Extrator.Classes
{
    public interface IScraperModel
    {
    }
}
