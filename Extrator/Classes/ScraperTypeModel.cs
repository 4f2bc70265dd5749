namespace Extrator.Classes
{
    public enum ScraperTypeModel
    {
    }
}
