using Autodesk.Fabrication.Results;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// This class encapsulates the break point table for fixed connectors.
    /// The number of columns and their types differ according to the specific connector type and need to be resolved at run-time.
    /// Any explicit dependencies on the number and/or type of columns, must be resolved via
    /// custom derived classes that specialize the ColumnCount property and Get / Set.Value() methods as appropriate.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Dispose pattern suppressed due to intentionally still supporting subclassing.")]
    public abstract class ConnectorBreakPointTable : FixedBreakPointTable
    {
        /// <summary>
        /// Not read anywhere in the code here; ColumnCount is overridden by each derived table
        /// instead.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int mInternalColumnCount = 10;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool mCanChange;

        #region Properties

        /// <summary>
        /// Fixed when the table is built; AddRow and every typed SetValue refuse to change the
        /// table while this is false.
        /// </summary>
        public bool CanChange
        {
            get
            {
                return this.mCanChange;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Maps a column index to the draw type code that the stored value is read or written by.
        /// The codes do not follow column order and differ per connector type, so they must be
        /// taken from this method and never from the raw column index.
        /// </summary>
        internal abstract int GetDrawType(int columnIndex);
		
		#region Get / Set Value Methods

		/// <summary>
		/// Accesses the BreakPointTable values using the break point table integer value (not enumerator).
		/// Each specialised derived class will provide an enumerator specific to the column definitions.
		/// </summary>
		/// <param name="columnIndex">The column index of the value to retrieve</param>
		/// <param name="rowIndex">The row index of the value to retrieve</param>
		/// <returns>A DBOperationResponse object containing the valued requested. 
		/// Status is ResultStatus.Failed when columnIndex or rowIndex respectively are out of range. 
		/// The type of the value contained is dependant on the connector type.</returns>
		public virtual DBOperationResult GetValue(int columnIndex, int rowIndex)
        {            
            var returnValue = new DBOperationResult();
            returnValue.mStatus = ResultStatus.Failed;
            // Both bounds are checked here, so GetValueInternal only ever sees a column below
            // ColumnCount and a row below RowCount.
            if (columnIndex >= 0 && columnIndex < this.ColumnCount)
            {
                if (rowIndex >=0 && rowIndex < this.RowCount)
                {
                    // Each table returns the column's value by its draw type rather than by its
                    // column position.
                    returnValue.mReturnObject = this.GetValueInternal(this.GetDrawType(columnIndex), rowIndex);
                    returnValue.mMessage = APIStrings.Database_BreakPointTable_GetValueSucceeded;
                    returnValue.mStatus = ResultStatus.Succeeded;
                    return returnValue;
                }
                returnValue.mMessage = APIStrings.RowIndexOutOfBounds;
                return returnValue;
            }
            returnValue.mMessage = APIStrings.ColumnIndexOutOfBounds;
            return returnValue;
        }

		/// <summary>
		/// Sets the BreakPointTable value using the break point table integer value (not enumerator).
		/// </summary>
		/// <param name="columnIndex">The column index of the value to set</param>
		/// <param name="rowIndex">The row index of the value to set</param>
		/// <param name="value">The new value</param>
		/// <returns>Status is ResultStatus.Failed without edit permission, on a table that cannot
		/// change, or when columnIndex or rowIndex respectively are out of range.</returns>
		public virtual DBOperationResult SetValue(int columnIndex, int rowIndex, double value)
        {
            var returnValue = new DBOperationResult();
            returnValue.mStatus = ResultStatus.Failed;
            if (!Database.CanEditDB)
            {
                returnValue.mMessage = APIStrings.EditDatabasePermission;
                return returnValue;
            }
            if (!this.mCanChange)
            {
                returnValue.mMessage = APIStrings.Database_BreakPointTable_CannotChange;
                return returnValue;
            }
            if (columnIndex >= 0 && columnIndex < this.ColumnCount)
            {
                if (rowIndex >= 0 && rowIndex < this.RowCount)
                {
                    unsafe
                    {
                        NativeBreakPointTable.SetValue(this.GetNativeInfo(), this.GetDrawType(columnIndex), rowIndex, value);
                    }
                    returnValue.mMessage = APIStrings.Database_BreakPointTable_SetValueSucceeded;
                    returnValue.mStatus = ResultStatus.Succeeded;
                    return returnValue;
                }
                returnValue.mMessage = APIStrings.RowIndexOutOfBounds;
                return returnValue;
            }
            returnValue.mMessage = APIStrings.ColumnIndexOutOfBounds;
            return returnValue;
        }

        /// <summary>
        /// The stored value of the draw type in the row.
        /// </summary>
        internal unsafe double GetValueInternal(int drawType, int rowIndex)
        {
            return NativeBreakPointTable.GetValue(this.GetNativeInfo(), drawType, rowIndex);
        }

		#endregion

        /// <summary>
        /// Gets the number of rows in the break point table.
        /// </summary>
        public override unsafe int RowCount
        {
            get
            {
                return NativeBreakPointTable.GetRowCount(this.GetNativeInfo());
            }
        }

        /// <summary>
        /// The native record of the table's connector.
        /// </summary>
        internal unsafe ConnDef* GetNativeInfo()
        {
            return NativeMethods.GetConnectorInfo(this.mConnectorId);
        }

		/// <summary>
		/// Adds a new row to the break point table. 
		/// The new row is inserted at an implementation defined index.
		/// </summary>
		/// <returns>If this operation succeeds, the status of result will be 
		/// <see cref="ResultStatus"/>.Succeeded and the mReturnObject field will be null.</returns>
		public DBOperationResult AddRow()
        {
            var returnValue = new DBOperationResult();
            returnValue.mStatus = ResultStatus.Failed;
            // Adding a row needs only CanChange; unlike SetValue it does not check
            // Database.CanEditDB.
            if (this.mCanChange)
            {
                unsafe
                {
                    // Passing -1 lets the native table pick where the row is inserted, which is
                    // why the position is described as implementation defined.
                    NativeBreakPointTable.InsertRow(this.GetNativeInfo(), -1);
                }
                returnValue.mMessage = APIStrings.Database_BreakPointTable_AddRowSucceeded;
                returnValue.mStatus = ResultStatus.Succeeded;
                return returnValue;
            }
            returnValue.mMessage = APIStrings.Database_BreakPointTable_CannotChange;
            return returnValue;
        }

        /// <summary>
        /// canChange is stored once here and cannot be changed later.
        /// </summary>
        internal ConnectorBreakPointTable(int connectorId, [MarshalAs(UnmanagedType.U1)] bool canChange) : base(connectorId)
        {
            bool initOk = false;
            try
            {
                this.mCanChange = canChange;
                initOk = true;
            }
            finally
            {
                // Disposes the partly built object if storing the flag throws, so no half built
                // table is left holding the connector.
                if (!initOk)
                {
                    base.Dispose(true);
                }
            }
        }

        #endregion
    }
}
