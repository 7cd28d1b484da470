using Autodesk.Fabrication.Results;

namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// Break point table for oval connectors. It uses the round columns with Width and Depth in
    /// place of Diameter, giving nine columns.
    /// </summary>
    public class OvalConnectorBreakPointTable : ConnectorBreakPointTable
    {
        /// <summary>
        /// Defines the breakpoint columns for this table
        /// </summary>
        public enum BreakPointValueType
        {
            Invalid = -1,
            Width,
            Depth,
            Extension,
            SnapOffset,
            BodyThickness,
            BodyLength,
            BodySetBack,
            SwageSetBack,
            SwageLength
        };
        /// <summary>
        /// Derived from SwageLength, giving 9 columns.
        /// </summary>
        public override int ColumnCount
        {
            get
            {
                return ((int)BreakPointValueType.SwageLength + 1);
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
            // Permission is checked first, then CanChange, then the type.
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
        /// Relies on the enum values matching the column indexes.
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

        internal OvalConnectorBreakPointTable(int connectorId, bool canChange) : base(connectorId, canChange)
        {

        }

        /// <summary>
        /// Matches the round table shifted by one column, with Depth adding draw type 2.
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
                        return 9;
                    }
                case 3:
                    {
                        return 3;
                    }
                case 4:
                    {
                        return 4;
                    }
                case 5:
                    {
                        return 5;
                    }
                case 6:
                    {
                        return 8;
                    }
                case 7:
                    {
                        return 6;
                    }
                default:
                    {
                        // Column 8 (SwageLength) is matched here; anything else returns 1.
                        if (columnIndex == 8)
                        {
                            return 7;
                        }
                        return 1;
                    }
            }
        }
    }
}
