using Autodesk.Fabrication;
using Autodesk.Fabrication.Database;
using Autodesk.Fabrication.Results;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// This class is an object representation of the various breakpoint tables contained in the database.
    /// A table can take the form of a PriceList (which contains products and prices at a sublist level), 
    /// the FabricationTimesTable (which contains products and their associated avg fabrication time in hours at 
    /// a segment or component level), and the InstallationTimesTable (which contains products and their associated
    /// avg install time in hours at a segment or component level).
    /// </summary>
    /// <remarks>
    /// <para>A price list table is used to define price per product.  Prices are defined by grid of the numbers. The number of rows
    /// and columns defined in table are used during estimate. Grid cell's value is indentified by two numbers - 
    /// horizontal breakpoint and vertical breakpoint.  Number of horizontal breakpoints defines number of columns in the grid.
    /// Number of vertical breakpoints defines number of rows in the grid.</para>
    /// </remarks>
    public partial class BreakPointTable : APIManagedObject
    {
        /// <summary>
        /// This defines the type of breakpoint table
        /// </summary>
        internal enum BreakpointTableType
        {
            /// <summary>
            /// Stored as an int, so the numeric values are fixed; code that persists or compares
            /// the raw number relies on 0, 1 and 2 staying put.
            /// </summary>
            PriceList = 0,
            FabricationTimes = 1,
            InstallationTimes = 2
        }


        #region PUBLIC MEMBER VARIABLES

        /// <summary>
        /// The horizontal breakpoints of the breakpoint table.
        /// </summary>
        public unsafe ReadOnlyCollection<double> HorizontalBreakPoints
        {
            get
            {
                // The cached list is rebuilt on every get, so a collection returned earlier is a
                // view over this same list and changes when the property is read again.
                mHorizontalBreakPoints.Clear();
                // Releases spare capacity left over from a larger table, so a table that has lost
                // columns does not keep its old buffer.
                mHorizontalBreakPoints.TrimExcess();
                ApiDll.BreakpointTable* table = GetBreakPointTable();

                // The column count is re-read from the native table each pass, so the number of
                // horizontal breakpoints always matches the current column count.
                for (var columnIndex = 0; columnIndex < ApiDll.getPriceBreakPointTableNumberOfColumns(table);
                     ++columnIndex)
                {
                    double breakpointValue =
                        ApiDll.getPriceBreakPointTableHorizontalBreakPointValue(
                            table,
                            columnIndex).ToDouble();

                    mHorizontalBreakPoints.Add(breakpointValue);
                }

                // AsReadOnly wraps the list without copying it, so callers see later rebuilds of
                // it.
                ReadOnlyCollection<double> returnValue = mHorizontalBreakPoints.AsReadOnly();

                //Ensure this class doesn't get gc'd incase the end user is not storing it
                GC.KeepAlive(this);

                return returnValue;
            }
        }

        /// <summary>
        /// The vertical breakpoints of the breakpoint table.
        /// </summary>
        public unsafe ReadOnlyCollection<double> VerticalBreakPoints
        {
            get
            {
                // Rebuilt on every get, like the horizontal breakpoints; an earlier returned
                // collection is a view over this list and follows later reads.
                mVerticalBreakPoints.Clear();
                mVerticalBreakPoints.TrimExcess();
                ApiDll.BreakpointTable* table = GetBreakPointTable();

                // One vertical breakpoint per row, so an empty table gives an empty collection.
                for (var rowIndex = 0; rowIndex < ApiDll.getPriceBreakPointTableNumberOfRows(table); 
                     ++rowIndex)
                {
                    double breakpointValue =
                        ApiDll.getPriceBreakPointTableVerticalBreakPointValue(
                            table,
                            rowIndex).ToDouble();

                    mVerticalBreakPoints.Add(breakpointValue);
                }

                ReadOnlyCollection<double> returnValue = mVerticalBreakPoints.AsReadOnly();

                //Ensure this class doesn't get gc'd incase the end user is not storing it
                GC.KeepAlive(this);

                return returnValue;
            }
        }

        /// <summary>
        /// The row values of the breakpoint table.
        /// </summary>
        public unsafe ReadOnlyCollection<BreakPointTableRow> Rows
        {
            get
            {
                // Rows are rebuilt on every get from the working set, so values already read
                // follow the next read of the property or a change of set.
                mRows.Clear();
                mRows.TrimExcess();
                ApiDll.BreakpointTable* table = GetBreakPointTable();

                for (int rowIndex = 0; rowIndex < ApiDll.getPriceBreakPointTableNumberOfRows(table);
                    ++rowIndex)
                {
                    BreakPointTableRow row = new BreakPointTableRow();

                    // Each cell carries its own horizontal and vertical breakpoint, so a row can
                    // be read without also reading the breakpoint collections.
                    for (int columnIndex = 0; columnIndex < ApiDll.getPriceBreakPointTableNumberOfColumns(table);
                        ++columnIndex)
                    {
                        row.mValues.Add(new BreakPointTableValue(
                                            ApiDll.getPriceBreakPointTableBreakpointTableEntry(
                                                table,
                                                rowIndex,
                                                columnIndex,
                                                mSetIndex).ToDouble(),
                                            ApiDll.getPriceBreakPointTableHorizontalBreakPointValue(
                                                table,
                                                columnIndex).ToDouble(),
                                            ApiDll.getPriceBreakPointTableVerticalBreakPointValue(
                                                table,
                                                rowIndex).ToDouble()));
                    }

                    // A table with rows but no columns gives an empty collection, not a list of
                    // empty rows.
                    if (row.mValues.Count > 0) mRows.Add(row);
                }

                ReadOnlyCollection<BreakPointTableRow> returnValue = mRows.AsReadOnly();

                //Ensure this class doesn't get gc'd incase the end user is not storing it
                GC.KeepAlive(this);

                return returnValue;
            }
        }

        #endregion //PUBLIC MEMBER VARIABLES

        #region PUBLIC MEMBER FUNCTIONS

        /// <summary>
        /// Moves a column location from one column index to another.  This assumes that the source index is given.
        /// </summary>
        /// <param name="columnIndex">The column index of the column being moved.</param>
        /// <param name="moveBy">How many columns to move the element by.  This may be a negative number.</param>
        /// <return value>If the column is moved correctly, it outputs a succeeded result.  If the operation fails or a column index is out of bounds, 
        /// it outputs a failed result with the error message in the message section of the result.</return value>
        public unsafe DBOperationResult MoveColumn(int columnIndex, int moveBy)
        {
            //Create the return value
            DBOperationResult returnValue = new DBOperationResult();
            // Starts failed with a generic message; only a non-zero native result below turns it
            // into success.
            returnValue.mStatus = ResultStatus.Failed;
            returnValue.mMessage = "An internal error occurred adding the column to the table";
            ApiDll.BreakpointTable* table = GetBreakPointTable();

            //If the user does not have write perms, return a failed result
            if (!Database.CanEditDB)
            {
                returnValue.mMessage = "The operation requires Edit Database user permissions";
                GC.KeepAlive(this);
                return returnValue;
            }

            if (columnIndex >= 0 && columnIndex < ApiDll.getPriceBreakPointTableNumberOfColumns(table))
            {
                // moveBy is an offset, not a target. Example: with 5 columns, columnIndex 1 and
                // moveBy 2 give 3 and are allowed; columnIndex 4 and moveBy 1 give 5 and are
                // rejected.
                int newColumnIndex = columnIndex + moveBy;
                if (newColumnIndex < ApiDll.getPriceBreakPointTableNumberOfColumns(table) && newColumnIndex >= 0)
                {
                    // The native add call is given the offset, the source index and a count of 1;
                    // a zero return leaves the generic failure message in place.
                    if (ApiDll.addPriceBreakPointTableColumn(table, moveBy, columnIndex, 1) != 0)
                    {
                        returnValue.mMessage = "The column was moved successfully in the table";
                        returnValue.mStatus = ResultStatus.Succeeded;
                    }
                    GC.KeepAlive(this);
                    return returnValue;
                }

                returnValue.mMessage = "The new column index is outside the bounds of the table";
                GC.KeepAlive(this);
                return returnValue;
            }

            returnValue.mMessage = "The column index is outside the bounds of the table";
            GC.KeepAlive(this);
            return returnValue;
        }

        /// <summary>
        /// Delete a column location from one column index to another.  This assumes that the column index is given.
        /// </summary>
        /// <param name="columnIndex">The column index of the column being deleted.</param>
        /// <return value>If the column is deleted correctly, it outputs a succeeded result.  If the operation fails or a column index is out of bounds, 
        /// it outputs a failed result with the error message in the message section of the result.</return value>
        public unsafe DBOperationResult DeleteColumn(int columnIndex)
        {
            //Create the return value
            DBOperationResult returnValue = new DBOperationResult();
            returnValue.mStatus = ResultStatus.Failed;
            returnValue.mMessage = "An internal error occurred deleting the column from the table";
            ApiDll.BreakpointTable* table = GetBreakPointTable();

            //If the user does not have write perms, return a failed result
            if (!Database.CanEditDB)
            {
                returnValue.mMessage = "The operation requires Edit Database user permissions";
                GC.KeepAlive(this);
                return returnValue;
            }

            // Only one column is removed per call, and only when the index lies in 0 to count-1.
            if (columnIndex < ApiDll.getPriceBreakPointTableNumberOfColumns(table) && columnIndex >= 0)
            {
                // A zero native return keeps the failed status and the generic internal-error
                // message.
                if (ApiDll.deletePriceBreakPointTableColumn(table, columnIndex, 1) != 0)
                {
                    returnValue.mMessage = "The column was deleted successfully from the table";
                    returnValue.mStatus = ResultStatus.Succeeded;
                }
                GC.KeepAlive(this);
                return returnValue;
            }

            returnValue.mMessage = "The column index is outside the bounds of the table";
            GC.KeepAlive(this);
            return returnValue;
        }

        /// <summary>
        /// Moves a row location from one row index to another.  This assumes that the source index is given.
        /// </summary>
        /// <param name="rowIndex">The row index of the row being moved.</param>
        /// <param name="moveBy">How many rows to move the element by.  This may be a negative number.</param>
        /// <return value>If the row is moved correctly, it outputs a succeeded result.  If the operation fails or a row index is out of bounds, 
        /// it outputs a failed result with the error message in the message section of the result.</return value>
        public unsafe DBOperationResult MoveRow(int rowIndex, int moveBy)
        {
            //Create the return value
            DBOperationResult returnValue = new DBOperationResult();
            returnValue.mStatus = ResultStatus.Failed;
            returnValue.mMessage = "An internal error occurred adding the column to the table";
            ApiDll.BreakpointTable* table = GetBreakPointTable();

            //If the user does not have write perms, return a failed result
            if (!Database.CanEditDB)
            {
                returnValue.mMessage = "The operation requires Edit Database user permissions";
                GC.KeepAlive(this);
                return returnValue;
            }

            if (rowIndex >= 0 && rowIndex < ApiDll.getPriceBreakPointTableNumberOfRows(table))
            {
                // Same offset rule as MoveColumn: rowIndex 2 with moveBy -2 in a table of 4 rows
                // moves to row 0; moveBy -3 goes out of range and is rejected.
                int newRowIndex = rowIndex + moveBy;
                if (newRowIndex < ApiDll.getPriceBreakPointTableNumberOfRows(table) && newRowIndex >= 0)
                {
                    // A native result of zero is reported as failed, with the generic message.
                    if (ApiDll.addPriceBreakPointTableRow(table, moveBy, rowIndex, 1) != 0)
                    {
                        returnValue.mMessage = "The row was moved successfully in the table";
                        returnValue.mStatus = ResultStatus.Succeeded;
                    }
                    GC.KeepAlive(this);
                    return returnValue;
                }

                returnValue.mMessage = "The new row index is outside the bounds of the table";
                GC.KeepAlive(this);
                return returnValue;
            }

            returnValue.mMessage = "The row index is outside the bounds of the table";
            GC.KeepAlive(this);
            return returnValue;
        }

        /// <summary>
        /// Delete a row location from one row index to another.  This assumes that the row index is given.
        /// </summary>
        /// <param name="rowIndex">The column row of the row being deleted.</param>
        /// <return value>If the row is deleted correctly, it outputs a succeeded result.  If the operation fails or a row index is out of bounds, 
        /// it outputs a failed result with the error message in the message section of the result.</return value>
        public unsafe DBOperationResult DeleteRow(int rowIndex)
        {
            //Create the return value
            DBOperationResult returnValue = new DBOperationResult();
            returnValue.mStatus = ResultStatus.Failed;
            returnValue.mMessage = "An internal error occurred deleting the row from the table";
            ApiDll.BreakpointTable* table = GetBreakPointTable();

            //If the user does not have write perms, return a failed result
            if (!Database.CanEditDB)
            {
                returnValue.mMessage = "The operation requires Edit Database user permissions";
                GC.KeepAlive(this);
                return returnValue;
            }

            // One row is removed per call; an index outside 0 to count-1 never reaches the native
            // call.
            if (rowIndex < ApiDll.getPriceBreakPointTableNumberOfRows(table) && rowIndex >= 0)
            {
                if (ApiDll.deletePriceBreakPointTableRow(table, rowIndex, 1) != 0)
                {
                    returnValue.mMessage = "The row was deleted successfully from the table";
                    returnValue.mStatus = ResultStatus.Succeeded;
                }
                GC.KeepAlive(this);
                return returnValue;
            }

            returnValue.mMessage = "The row index is outside the bounds of the table";
            GC.KeepAlive(this);
            return returnValue;
        }

        /// <summary>
        /// Gets the value stored in the (rowIndex) row and (columnIndex) column.  Assumes that the row index and column index are given.
        /// </summary>
        /// <param name="columnIndex">The column row of the value being retrieved.</param>
        /// <param name="rowIndex">The column row of the value being retrieved.</param>
        /// <return value>The value is output in the return value of the function.</return value>
        public unsafe DBOperationResult GetValue(int columnIndex, int rowIndex)
        {
            //Create the return value
            DBOperationResult returnValue = new DBOperationResult();
            returnValue.mStatus = ResultStatus.Failed;
            returnValue.mMessage = "An internal error occurred getting the value from the table";
            ApiDll.BreakpointTable* table = GetBreakPointTable();

            // The column is checked before the row, so when both are out of range the message
            // names the column.
            if (columnIndex < ApiDll.getPriceBreakPointTableNumberOfColumns(table) && columnIndex >= 0)
            {
                if (rowIndex < ApiDll.getPriceBreakPointTableNumberOfRows(table) && rowIndex >= 0)
                {
                    // The value is boxed as a double in mReturnObject and comes from the working
                    // set.
                    returnValue.mReturnObject = ApiDll.getPriceBreakPointTableBreakpointTableEntry(table, rowIndex, columnIndex, mSetIndex).ToDouble();
                    returnValue.mMessage = "The value was successfully retrieved from the table";
                    returnValue.mStatus = ResultStatus.Succeeded;
                    GC.KeepAlive(this);
                    return returnValue;
                }

                returnValue.mMessage = "The row index is outside the bounds of the table";
                GC.KeepAlive(this);
                return returnValue;
            }

            returnValue.mMessage = "The column index is outside the bounds of the table";
            GC.KeepAlive(this);
            return returnValue;
        }

        /// <summary>
        /// Sets the value stored in the (row[rowIndex]) row and (column[columnIndex]) column.  Assumes that the row index and column index are given.
        /// </summary>
        /// <param name="columnIndex">The column row of the value being retrieved.</param>
        /// <param name="rowIndex">The column row of the value being retrieved.</param>
        /// <param name="updateValue">The value to store at the given position.</param>
        /// <return value>If the update is successful, the response an operation with a succeeded value set, otherwise
        /// a result with a failed value is output.</return value>
        public unsafe DBOperationResult SetValue(int columnIndex, int rowIndex, double updateValue)
        {
            //Create the return value
            DBOperationResult returnValue = new DBOperationResult();
            returnValue.mStatus = ResultStatus.Failed;
            returnValue.mMessage = "An internal error occurred updating the value in the table";
            ApiDll.BreakpointTable* table = GetBreakPointTable();

            //If the user does not have write perms, return a failed result
            if (!Database.CanEditDB)
            {
                returnValue.mMessage = "The operation requires Edit Database user permissions";
                GC.KeepAlive(this);
                return returnValue;
            }

            // Same order as GetValue: column bounds first, then row bounds.
            if (columnIndex < ApiDll.getPriceBreakPointTableNumberOfColumns(table) && columnIndex >= 0)
            {
                if (rowIndex < ApiDll.getPriceBreakPointTableNumberOfRows(table) && rowIndex >= 0)
                {
                    // Writes only to the working set; a zero return from the native setter is not
                    // checked, so an in-range write always reports success.
                    ApiDll.setPriceBreakPointTableBreakpointTableEntry(table, rowIndex, columnIndex, mSetIndex, updateValue);
                    returnValue.mMessage = "The value was successfully updated in the table";
                    returnValue.mStatus = ResultStatus.Succeeded;
                    GC.KeepAlive(this);
                    return returnValue;
                }

                returnValue.mMessage = "The row index is outside the bounds of the table";
                GC.KeepAlive(this);
                return returnValue;
            }

            returnValue.mMessage = "The column index is outside the bounds of the table";
            GC.KeepAlive(this);
            return returnValue;
        }

        /// <summary>
        /// Sets the value stored at the (Horizontal Breakpoints) index.  Assumes that the index is given.
        /// </summary>
        /// <param name="index">The index of the value being retrieved.</param>
        /// <param name="updateValue">The value to store at the given position.</param>
        /// <return value>If the update is successful, the response an operation with a succeeded value set, otherwise
        /// a result with a failed value is output.</return value>
        public unsafe DBOperationResult SetHorizontalBreakPointValue(int index, double updateValue)
        {
            //Create the return value
            DBOperationResult returnValue = new DBOperationResult();
            // No generic message is set up front; every path below assigns its own message.
            returnValue.mStatus = ResultStatus.Failed;
            ApiDll.BreakpointTable* table = GetBreakPointTable();

            //If the user does not have write perms, return a failed result
            if (!Database.CanEditDB)
            {
                returnValue.mMessage = "The operation requires Edit Database user permissions";
                GC.KeepAlive(this);
                return returnValue;
            }

            // Horizontal breakpoints are indexed by column, so the valid range is 0 to column
            // count-1.
            if (index >= 0 && index < ApiDll.getPriceBreakPointTableNumberOfColumns(table))
            {
                // Only the breakpoint is changed; the cells in that column keep their values.
                ApiDll.setPriceBreakPointTableHorizontalBreakPointValue(table, index, updateValue);
                returnValue.mStatus = ResultStatus.Succeeded;
                returnValue.mMessage = "The value was successfully updated.";
                GC.KeepAlive(this);
                return returnValue;
            }

            returnValue.mMessage = "The index is outside the bounds of the HorizontalBreakPoints";
            GC.KeepAlive(this);
            return returnValue;
        }

        /// <summary>
        /// Sets the value stored at the (Vertical Breakpoints) index.  Assumes that the index is given.
        /// </summary>
        /// <param name="index">The index of the value being retrieved.</param>
        /// <param name="updateValue">The value to store at the given position.</param>
        /// <return value>If the update is successful, the response an operation with a succeeded value set, otherwise
        /// a result with a failed value is output.</return value>
        public unsafe DBOperationResult SetVerticalBreakPointValue(int index, double updateValue)
        {
            //Create the return value
            DBOperationResult returnValue = new DBOperationResult();
            returnValue.mStatus = ResultStatus.Failed;
            ApiDll.BreakpointTable* table = GetBreakPointTable();

            //If the user does not have write perms, return a failed result
            if (!Database.CanEditDB)
            {
                returnValue.mMessage = "The operation requires Edit Database user permissions";
                GC.KeepAlive(this);
                return returnValue;
            }

            // Vertical breakpoints are indexed by row, so the valid range is 0 to row count-1.
            if (index >= 0 && index < ApiDll.getPriceBreakPointTableNumberOfRows(table))
            {
                ApiDll.setPriceBreakPointTableVerticalBreakPointValue(table, index, updateValue);
                returnValue.mStatus = ResultStatus.Succeeded;
                returnValue.mMessage = "The value was successfully updated.";
                GC.KeepAlive(this);
                return returnValue;
            }

            returnValue.mMessage = "The index is outside the bounds of the VerticalBreakPoints";
            GC.KeepAlive(this);
            return returnValue;
        }


        #endregion //PUBLIC MEMBER FUNCTIONS

        #region INTERNAL MEMBER VARIABLES

        /// <summary>
        /// Indicates if the breakpoint table is actually a PriceList, a FabricationTimesTable, or a InstallationTimesTable
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal BreakpointTableType mBreakpointTableType;

        /// <summary>
        /// Assumes that the native table is a PriceList, the native supplier group is stored here.  If the native table is a fabrication
        /// or an installation times table, then the native table index is stored here.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int mPrimaryId;

        /// <summary>
        /// Assumes that the native table is a PriceList, the native price list identifier is stored here.  If the native table is a fabrication
        /// or an installation times table, then the id is set to 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int mSecondaryId;

        /// <summary>
        /// Stores the horizontal breakpoints of the table.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal List<double> mHorizontalBreakPoints;

        /// <summary>
        /// Stores the vertical breakpoints of the table.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal List<double> mVerticalBreakPoints;

        /// <summary>
        /// Stores the row values of the table.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal List<BreakPointTableRow> mRows;

        /// <summary>
        /// The set of the breakpoint table
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int mSetIndex;

        #endregion //INTERNAL MEMBER VARIABLES

        #region CONSTRUCTOR/DESTRUCTOR

        /// <summary>
        /// Default Constructor
        /// </summary>
        internal BreakPointTable(BreakpointTableType tableType, int primaryId) : this(tableType, primaryId, 0)
        {
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        internal BreakPointTable(BreakpointTableType tableType, int primaryId, int secondaryId)
        {
            // Dispose runs only when an assignment throws, so a partly built object does not
            // linger waiting for the finalizer.
            bool initSuccessful = false;
            try
            {
                mBreakpointTableType = tableType;
                mPrimaryId = primaryId;
                mSecondaryId = secondaryId;
                mHorizontalBreakPoints = new List<double>();
                mVerticalBreakPoints = new List<double>();
                mRows = new List<BreakPointTableRow>();
                // Every new table starts on set 0; ChangeSetIndex is the only thing shown that
                // changes it.
                mSetIndex = 0;

                initSuccessful = true;
            }
            finally
            {
                if (!initSuccessful)
                {
                    base.Dispose(true);
                }
            }
        }

        #endregion //CONSTRUCTOR/DESTRUCTOR

        #region PRIVATE MEMBER FUNCTIONS

        /// <summary>
        /// Updates the working set of the BreakPointTable
        /// </summary>
        internal unsafe void ChangeSetIndex(int setIndex)
        {
            // An out-of-range set is ignored without any error, and the working set stays as it
            // was.
            int numberOfSets = ApiDll.getPriceBreakPointTableNumberOfSets(GetBreakPointTable());
            if (setIndex < numberOfSets && setIndex >= 0)
            {
                mSetIndex = setIndex;
                // Drops the cached rows of the old set; the next Rows read rebuilds them from the
                // new set.
                mRows.Clear();
                mRows.TrimExcess();
            }
            GC.KeepAlive(this);
        }

        #endregion //PRIVATE MEMBER FUNCTIONS

        /// <summary>
        /// Gets the native table: the price list's for a price list, else the times table's.
        /// </summary>
        internal unsafe ApiDll.BreakpointTable* GetBreakPointTable()
        {
            ApiDll.BreakpointTable* table = ApiDll.getBreakPointTable((int)mBreakpointTableType, mPrimaryId, mSecondaryId);
            GC.KeepAlive(this);
            return table;
        }

        #region PROTECTED MEMBER FUNCTIONS

        /// <summary>
        /// Releases managed objects.
        /// </summary>
        protected override void ReleaseManagedResources()
        {
        }

        /// <summary>
        /// Releases unmanaged objects.
        /// </summary>
        protected override void ReleaseUnmanagedResources()
        {
        }

        #endregion //PROTECTED MEMBER FUNCTIONS

        #region DISPOSE FUNCTIONS

        ~BreakPointTable() => Dispose(false);

        protected override void Dispose(bool disposing)
        {
            // Disposing releases both managed and unmanaged resources; from the finalizer only
            // unmanaged ones, because other managed objects may already be collected.
            if (disposing)
            {
                try
                {
                    ReleaseManagedResources();
                    ReleaseUnmanagedResources();
                }
                finally
                {
                    // The base dispose runs in finally, so it still happens if releasing resources
                    // throws.
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    ReleaseUnmanagedResources();
                }
                finally
                {
                    // The base class is told this is finalizer cleanup even when the release step
                    // throws.
                    base.Dispose(false);
                }
            }
        }
        #endregion //DISPOSE FUNCTIONS
    }
}
