/*
 * BreakPointTableValue is an immutable cell: a grid value paired with the horizontal breakpoint of
 * its column and the vertical breakpoint of its row. BreakPointTableRow holds one such cell per
 * column. BreakPointTable.Rows builds these rows by reading each cell for the table's current set
 * index. For example, with column breakpoints 10 and 20 and a row breakpoint of 5, a row holds the
 * cells (value, 10, 5) and (value, 20, 5). Rows that end up with no cells are never added to the
 * table's row list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using Autodesk.Fabrication.Exceptions;
using Autodesk.Fabrication.APIInternal;
using COLORREF = DWORD;

namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// Class defining break point table values.
    /// </summary>
    #region Class Definition
    public class BreakPointTableValue
    {
        #region Internal Variables
        /// <summary>
        /// Partial length value.
        /// </summary>
        #region Value
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double mValue;
        #endregion

        /// <summary>
        /// Horizontal break point.
        /// </summary>
        #region HorizontalBreakPoint
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double mHorizontalBreakPoint;
        #endregion

        /// <summary>
        /// Vertical break point.
        /// </summary>
        #region VerticalBreakPoint
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double mVerticalBreakPoint;
        #endregion
        #endregion

        #region Properties
        #region Value
        /// <summary>
        /// Partial length value.
        /// </summary>
        public double Value
        {
            get { return mValue; }
        }
        #endregion

        #region HorizontalBreakPoint
        /// <summary>
        /// Horizontal break point.
        /// </summary>
        public double HorizontalBreakPoint
        {
            get { return mHorizontalBreakPoint; }
        }
        #endregion

        #region VerticalBreakPoint
        /// <summary>
        /// Vertical break point.
        /// </summary>
        public double VerticalBreakPoint
        {
            get { return mVerticalBreakPoint; }
        }
        #endregion
        #endregion

        #region Constructors
        /// <summary>
        /// Only internal code can create a cell, and the fields are never changed afterwards, so a
        /// cell is a snapshot taken when it was built.
        /// </summary>
        internal BreakPointTableValue(double value, double horizontalBreakPoint, double verticalBreakPoint)
        {
            mValue = value;
            mHorizontalBreakPoint = horizontalBreakPoint;
            mVerticalBreakPoint = verticalBreakPoint;
        }
        #endregion
    }
    #endregion

    #region Class Definition
    /// <summary>
    /// Has no public way to add cells; mValues is filled only by internal callers such as
    /// BreakPointTable.Rows.
    /// </summary>
    public class BreakPointTableRow
    {
        #region Internal Variables
        /// <summary>
        /// Values in row.
        /// </summary>
        #region Values
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal List<BreakPointTableValue> mValues;
        #endregion
        #endregion

        #region Properties
        #region Values
        /// <summary>
        /// Value in row.
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<BreakPointTableValue> Values
        {
            get 
            {
                // AsReadOnly wraps the live list rather than copying it, so any later change to
                // mValues shows through the returned collection.
                System.Collections.ObjectModel.ReadOnlyCollection<BreakPointTableValue> breakPoints = mValues.AsReadOnly();
                GC.KeepAlive(this);
                return breakPoints;
            }
        }
        #endregion
        #endregion

        internal BreakPointTableRow()
        {
            // Starts empty; a row built for a table with zero columns keeps no cells.
            mValues = new List<BreakPointTableValue>();
        }
    }
    #endregion
}
