namespace zentatro.DataProviders
{
    /// <summary>What the providers know of the page they serve.</summary>
    public interface IGeneralDataProvider
    {
        string TableName { get; }

        string DatabaseName { get; }

        /// <summary>The provider of the page's own table.</summary>
        GeneralDataProvider DataProvider { get; set; }
    }

    /// <summary>Where to move in the records of a provider.</summary>
    public enum FormPositioningEnum
    {
        First,
        Previous,
        Next,
        Last,
        Current
    }
}
