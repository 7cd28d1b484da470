namespace Autodesk.Fabrication.Results
{
    /// <summary>
    /// The result of an operation on the database.
    /// </summary>
    public class DBOperationResult : OperationResult
    {
        internal DBOperationResult() { }
    }

    /// <summary>
    /// The result of an operation on an item.
    /// </summary>
    public class ItemOperationResult : OperationResult
    {
        internal ItemOperationResult() { }
    }
}
