using Autodesk.Fabrication.Results;

namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// Break point table for rectangular step down connectors, with six columns from LongSide to
    /// Extension.
    /// </summary>
    public class RectangularStepDownConnectorBreakPointTable : ConnectorBreakPointTable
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
            Extension
        };
        /// <summary>
        /// Derived from Extension, giving 6 columns; new columns belong after it in the enum.
        /// </summary>
        public override int ColumnCount
        {
            get
            {
                return ((int)BreakPointValueType.Extension + 1);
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
            // Only defined, non-Invalid members are passed on as column indexes.
            if (!(global::System.Enum.IsDefined(typeof(BreakPointValueType), type) && type != BreakPointValueType.Invalid))
            {
                returnValue.mMessage = APIStrings.InvalidType;
                return returnValue;
            }
            return this.GetValue((int)type, rowIndex);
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
            // The same guard order as the other tables: permission, then CanChange, then the type.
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
        /// Casts the index straight to the enum, which holds because the members are numbered from
        /// 0 in column order.
        /// </summary>
        public BreakPointValueType GetColumnType(int columnIndex)
        {
            if (columnIndex >= 0 && columnIndex < this.ColumnCount)
            {
                return ((BreakPointValueType)columnIndex);
            }
            return BreakPointValueType.Invalid;
        }

        #endregion

        internal RectangularStepDownConnectorBreakPointTable(int connectorId, bool canChange) : base(connectorId, canChange)
        {

        }

        /// <summary>
        /// Extension at column 5 skips draw type 6 and uses 7.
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
                default:
                    {
                        // Column 5 is handled here; unmatched indexes return 1.
                        if (columnIndex == 5)
                        {
                            return 7;
                        }
                        return 1;
                    }
            }
        }
    }
}
