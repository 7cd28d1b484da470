using Autodesk.Fabrication.Results;

namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// Breakpoint enumeration class for <see cref="RoundHexEndConnector"/>.
    /// </summary>
    public class RoundHexEndConnectorBreakPointTable : ConnectorBreakPointTable
    {
        /// <summary>
        /// Defines the breakpoint columns for this table
        /// </summary>
        public enum BreakPointValueType
        {
            /// <summary>
            /// Break point table for round hex end connectors, with six columns from Diameter to
            /// HexOffset.
            /// </summary>
            Invalid = -1,
            Diameter,
            Extension,
            SnapOffset,
            HexHeight,
            HexLength,
            HexOffset
        };
        /// <summary>
        /// Derived from HexOffset, the last enum member, giving 6 columns; new members must go
        /// after it.
        /// </summary>
        public override int ColumnCount
        {
            get
            {
                return ((int)BreakPointValueType.HexOffset + 1);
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
            // Rejects undefined casts and Invalid before the int overload runs its own range
            // checks.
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
            // Edit permission is checked first, then CanChange, then the column type.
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
        /// Uses the fact that enum values equal column indexes; out of range input returns Invalid.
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

        internal RoundHexEndConnectorBreakPointTable(int connectorId, bool canChange) : base(connectorId, canChange)
        {

        }

        /// <summary>
        /// Same draw types as the round table for columns 0 to 4; HexOffset uses 8.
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
                        return 9;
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
                        // Column 5 is matched here; any unmatched index falls back to 1.
                        if (columnIndex == 5)
                        {
                            return 8;
                        }
                        return 1;
                    }
            }
        }
    }
}
