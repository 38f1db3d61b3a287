/*
 * Static helpers for DevExpress grids: collecting the data objects under a group row, giving the
 * find panel's buttons their icons, and moving focus to the row holding a given object.
 */
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Controls;
using System.Windows.Forms;

namespace Activation
{
    internal class GridHelper
    {
        /// <summary>
        /// Handles of zero or more are data rows and are added. Negative handles are group rows,
        /// which are walked recursively, so nested groups are flattened in display order. A row
        /// that is not a MailListEntry is added as null.
        /// </summary>
        static internal void CollectChildRows(GridView gridView, int rowHandle, List<MailListEntry> targetList)
        {
            for (int i = 0; i < gridView.GetChildRowCount(rowHandle); i++)
            {
                int childRowHandle = gridView.GetChildRowHandle(rowHandle, i);
                if (childRowHandle >= 0)
                    targetList.Add(gridView.GetRow(childRowHandle) as MailListEntry);
                else
                    CollectChildRows(gridView, childRowHandle, targetList);
            }
        }

        /// <summary>
        /// Uses the first FindControl among the grid's direct child controls. Nothing changes if
        /// the find panel has not been created yet.
        /// </summary>
        public static void StyleFindButtons(GridControl gridControl)
        {
            FindControl findControl = null;
            foreach (Control item in gridControl.Controls)
            {
                findControl = item as FindControl;
                if (findControl != null)
                    break;
            }

            if (findControl != null)
            {
                findControl.FindButton.Image = Dialogs.Strings.search_16x16;
                findControl.ClearButton.Image = Dialogs.Strings.clear_16x16;
                findControl.CalcButtonsBestFit();
            }
        }

        /// <summary>
        /// Searches data rows 0 to DataRowCount-1 by reference equality. If the match already has
        /// focus, focus is first set to int.MinValue so the next assignment changes the value
        /// instead of repeating it. Nothing happens when the object is not found.
        /// </summary>
        static public void FocusRow(ColumnView gridView, object rowObject)
        {
            if (rowObject == null)
                return;

            int foundRowHandle = gridView.FocusedRowHandle;
            for (int i = 0; i < gridView.DataRowCount; i++)
            {
                object loopObject = gridView.GetRow(i);
                if (loopObject != null && rowObject == loopObject)
                {
                    if (i == foundRowHandle)
                    {
                        gridView.FocusedRowHandle = int.MinValue;
                    }

                    gridView.FocusedRowHandle = i;
                    return;
                }
            }
        }
    }
}
