using Autodesk.Fabrication.Results;

namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// Break point table for rectangular connectors, with seven columns from LongSide to Line4.
    /// </summary>
    public class RectangularConnectorBreakPointTable : ConnectorBreakPointTable
    {
        /// <summary>
        /// Defines the breakpoint columns for this table
        /// </summary>
        public enum BreakPointValueType
        {
            Invalid = -1,
            LongSide,
            ShortSide,
            Gasket,
            Line1,
            Line2,
            Line3,
            Line4
        };
        /// <summary>
        /// Derived from Line4, giving 7 columns; the enum order defines the column order.
        /// </summary>
        public override int ColumnCount
        {
            get
            {
                return ((int)BreakPointValueType.Line4 + 1);
            }
        }

        #region Get / Set Value Methods

        /// <summary>
        /// Accesses the BreakPointTable on a given column and row
        /// </summary>
        /// <param name="type">The column index of the value to retrieve</param>
        /// <param name="rowIndex">The row index of the value to retrieve</param>
        /// <returns>A DBOperationResponse object containing the valued requested. 
        /// Status is ResultStatus.Failed when columnIndex or rowIndex respectively are out of range. 
        /// The type of the value contained is dependant on the connector type.</returns>
        public DBOperationResult GetValue(BreakPointValueType type, int rowIndex)
        {
            var returnValue = new DBOperationResult();
            returnValue.mStatus = ResultStatus.Failed;
            if (!(global::System.Enum.IsDefined(typeof(BreakPointValueType), type) && type != BreakPointValueType.Invalid))
            {
                returnValue.mMessage = APIStrings.InvalidType;
                return returnValue;
            }
            // Checks the row here as well as in the base GetValue, so a bad row fails with
            // RowIndexOutOfBounds before the base call.
            if (rowIndex >= 0 && rowIndex < this.RowCount)
            {
                return this.GetValue((int)type, rowIndex);
            }
            returnValue.mMessage = APIStrings.RowIndexOutOfBounds;
            return returnValue;
        }

        /// <summary>
        /// Accesses the BreakPointTable on a given column and row setting its value
        /// </summary>
        /// <param name="type">The column index of the value to set</param>
        /// <param name="rowIndex">The row index of the value to set</param>
        /// <param name="value">The type of the value contained depends on the connector type</param>
        /// <returns>A DBOperationResponse object containing the resulting operation</returns>
        public DBOperationResult SetValue(BreakPointValueType type, int rowIndex, double value)
        {
            var returnValue = new DBOperationResult();
            returnValue.mStatus = ResultStatus.Failed;
            // The edit permission check comes before CanChange and the type check.
            if (!Database.CanEditDB)
            {
                returnValue.mMessage = APIStrings.EditDatabasePermission;
                return returnValue;
            }
            if (!CanChange)
            {
                returnValue.mMessage = APIStrings.Database_BreakPointTable_CannotChange;
                return returnValue;
            }
            if (!(global::System.Enum.IsDefined(typeof(BreakPointValueType), type) && type != BreakPointValueType.Invalid))
            {
                returnValue.mMessage = APIStrings.InvalidType;
                return returnValue;
            }
            return this.SetValue((int)type, rowIndex, value);
        }

        /// <summary>
        /// Out of range indexes map to Invalid instead of throwing.
        /// </summary>
        public BreakPointValueType GetColumnType(int columnIndex)
        {
            if (columnIndex >= 0 && columnIndex < this.ColumnCount)
            {
                return (BreakPointValueType)columnIndex;
            }
            return BreakPointValueType.Invalid;
        }

        #endregion

        internal RectangularConnectorBreakPointTable(int connectorId, bool canChange) : base(connectorId, canChange)
        {

        }

        /// <summary>
        /// Draw types 1 to 7 follow column order one to one here, unlike the round tables.
        /// </summary>
        internal override int GetDrawType(int columnIndex)
        {
            switch (columnIndex)
            {
                case 0:
                    {
                        return 1;
                    }
                case 1:
                    {
                        return 2;
                    }
                case 2:
                    {
                        return 3;
                    }
                case 3:
                    {
                        return 4;
                    }
                case 4:
                    {
                        return 5;
                    }
                case 5:
                    {
                        return 6;
                    }
                default:
                    {
                        // Column 6 (Line4) is matched here; anything else falls back to 1.
                        if (columnIndex == 6)
                        {
                            return 7;
                        }
                        return 1;
                    }
            }
        }
    }
}
