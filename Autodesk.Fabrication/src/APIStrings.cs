/*
 * Holds the API's message texts, each returned as a fixed literal by a read-only property.
 */
namespace Autodesk.Fabrication
{
    /// <summary>
    /// The API's messages.
    /// </summary>
    internal static class APIStrings
    {
        /// <summary>
        /// Each property returns the same literal on every read, so the texts can be compared or
        /// logged without caching.
        /// </summary>
        internal static string InvalidType => "Invalid type enum value";
        internal static string EditDatabasePermission => "The operation requires Edit Database user permissions";
        internal static string Database_BreakPointTable_CannotChange => "The break point table cannot be changed";
        internal static string RowIndexOutOfBounds => "The row index is outside the bounds of the table";
        internal static string ColumnIndexOutOfBounds => "The column index is outside the bounds of the table";
        internal static string Database_BreakPointTable_GetValueSucceeded => "The value was successfully retrieved from the table";
        internal static string Database_BreakPointTable_SetValueSucceeded => "The value was successfully updated in the table";
        internal static string Database_BreakPointTable_AddRowSucceeded => "The row was added successfully to the table";
        /// <summary>
        /// The labour-rate message names the two kinds of rate the API accepts.
        /// </summary>
        internal static string BaseLabourRate => "The labour rate must be a fabrication or installation rate";
    }
}
