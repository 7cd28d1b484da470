using Autodesk.Fabrication.Results;

namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// Break point table for round connectors, with eight columns from Diameter to SwageLength.
    /// </summary>
    public class RoundConnectorBreakPointTable : ConnectorBreakPointTable
    {
        /// <summary>
        /// Defines the breakpoint columns for this table
        /// </summary>
        public enum BreakPointValueType
        {
            Invalid = -1,
            Diameter,
            Extension,
            SnapOffset,
            BodyThickness,
            BodyLength,
            BodySetBack,
            SwageSetBack,
            SwageLength
        };
        /// <summary>
        /// Derived from the last enum member, so a new column must be added at the end of the enum
        /// or this count will be wrong.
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
            // IsDefined rejects casts such as (BreakPointValueType)42, and the Invalid test
            // rejects -1, so only real columns reach the base lookup.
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
            // Checks run in this order, so a caller without edit rights gets the permission
            // message even when the table is also locked or the type is invalid.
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
        /// Relies on the enum numbering matching the column index, for example 5 gives BodySetBack.
        /// Out of range input gives Invalid rather than throwing.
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

        internal RoundConnectorBreakPointTable(int connectorId, bool canChange) : base(connectorId, canChange)
        {

        }

        /// <summary>
        /// Column order and draw type order differ, for example Extension is column 1 but draw type
        /// 9. Keep this mapping in step with the enum.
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
                case 5:
                    {
                        return 8;
                    }
                case 6:
                    {
                        return 6;
                    }
                default:
                    {
                        // Column 7 (SwageLength) is handled in default; any other index gives 0.
                        if (columnIndex == 7)
                        {
                            return 7;
                        }
                        return 0;
                    }
            }
        }
    }
}
