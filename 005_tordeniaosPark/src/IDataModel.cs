namespace tordenia.os.Park
{
    /// <summary>
    /// Marks a model whose public properties map one to one onto a table's columns, so that
    /// ModelExtension can build its INSERT/UPDATE commands and fill it from a row.
    /// </summary>
    public interface IDataModel
    {
    }
}
