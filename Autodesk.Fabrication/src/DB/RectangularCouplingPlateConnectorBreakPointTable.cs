using Autodesk.Fabrication.Results;

namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// Break point table for rectangular coupling plate connectors. The Sides column is returned as
    /// a SidesType value instead of a raw number.
    /// </summary>
    public class RectangularCouplingPlateConnectorBreakPointTable : ConnectorBreakPointTable
    {
        /// <summary>
        /// Read as bit flags, Left is 1, Top 2, Right 4 and Bottom 8. For example, Left and Top
        /// gives 3 (LeftAndTop) and Top and Bottom gives 10 (Vertical). Members must stay in this
        /// order for Enum.Parse on stored numbers to work.
        /// </summary>
        public enum SidesType
        {
            None,
            Left,
            Top,
            LeftAndTop,
            Right,
            Horizontal,
            TopAndRight,
            LeftAndTopAndRight,
            Bottom,
            LeftAndBottom,
            Vertical,
            LeftAndTopAndBottom,
            RightAndBottom,
            LeftAndRightAndBottom,
            TopAndRightAndBottom,
            All
        };

        /// <summary>
        /// Defines the breakpoint columns for this table
        /// </summary>
        public enum BreakPointValueType
        {
            Invalid = -1,
            LongSide,
            ShortSide,
            Gasket,
            Sides,
            HorizontalInset,
            Length,
            Thickness,
            VerticalWidth
        };
        /// <summary>
        /// Derived from VerticalWidth, giving 8 columns.
        /// </summary>
        public override int ColumnCount
        {
            get
            {
                return ((int)BreakPointValueType.VerticalWidth + 1);
            }
        }

        #region Get / Set Value Methods

        /// <summary>
        /// Overrides the base lookup so that the draw type 10 column can be turned into SidesType.
        /// </summary>
        public override DBOperationResult GetValue(int columnIndex, int rowIndex)
        {
            var returnValue = new DBOperationResult();
            returnValue.mStatus = ResultStatus.Failed;
            if (columnIndex < 0 || columnIndex >= this.ColumnCount)
            {
                returnValue.mMessage = APIStrings.ColumnIndexOutOfBounds;
            }
            else
            {
                if (rowIndex >= 0 && rowIndex < this.RowCount)
                {
                    var drawType = GetDrawType(columnIndex);
                    var valueInternal = this.GetValueInternal(drawType, rowIndex);
                    // Draw type 10 is the Sides column (column 3). Its stored number is parsed by
                    // its text into SidesType.
                    if (drawType == 10)
                    {
                        // Enum.Parse accepts numeric text even when no member has that value, so a
                        // stored 16 would give an unnamed SidesType rather than throw. Text that
                        // is not an integer would throw.
                        returnValue.mReturnObject = global::System.Enum.Parse(typeof(SidesType), valueInternal.ToString());
                    }
                    else
                    {
                        returnValue.mReturnObject = valueInternal;
                    }
                    returnValue.mMessage = APIStrings.Database_BreakPointTable_GetValueSucceeded;
                    returnValue.mStatus = ResultStatus.Succeeded;
                    return returnValue;
                }
                returnValue.mMessage = APIStrings.RowIndexOutOfBounds;
            }
            return returnValue;
        }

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
            // After this check the call goes through the override above, so Sides values come back
            // as SidesType.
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
            // The same order as the other tables: permission, then CanChange, then the type.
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
            // Sides is written as a plain double through this path; no SidesType conversion
            // happens on set.
            return this.SetValue((int)type, rowIndex, value);
        }

        /// <summary>
        /// Out of range input returns Invalid.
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

        internal RectangularCouplingPlateConnectorBreakPointTable(int connectorId, bool canChange) : base(connectorId, canChange)
        {

        }

        /// <summary>
        /// Sides (column 3) uses draw type 10, which is the value GetValue checks for. The columns
        /// after it shift down by one.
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
                        return 10;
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
                        return 6;
                    }
                default:
                    {
                        // Column 7 is matched here; other indexes fall back to 1.
                        if (columnIndex == 7)
                        {
                            return 7;
                        }
                        return 1;
                    }
            }
        }
    }
}
