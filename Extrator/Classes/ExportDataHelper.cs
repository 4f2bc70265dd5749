/*
 * Exports list view rows to a text or CSV file. ExportData asks for a path with a save dialog
 * filtered by type, and SaveToFile writes one line per item, taking the cell text by each column's
 * Index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;

namespace Extrator.Classes
{
    public class ExportDataHelper
    {
        public enum FileExt
        {
            TXT,
            CSV
        }
        public class ColumnHeaderItem
        {
            public string Text { get; set; }
            public int Index { get; set; }
            public ColumnHeaderItem(int index, string text) { Index = index; Text = text; }
            public override string ToString() { return Text; }
        }
        /// <summary>
        /// Returns false only when the dialog is not confirmed; write errors from SaveToFile
        /// propagate to the caller.
        /// </summary>
        public static bool ExportData(IEnumerable<ColumnHeaderItem> cols, IEnumerable<ListViewItem> items, FileExt type)
        {
            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.FileName = "";
            saveFileDialog.FilterIndex = 1;
            if (type == FileExt.TXT)
                saveFileDialog.Filter = "Plain Text (*.txt)|*.txt";
            else
                saveFileDialog.Filter = "CSV (*.csv)|*.csv";

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                ExportDataHelper.SaveToFile(saveFileDialog.FileName, cols, items, type);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Write data from a listview to a csv file
        /// </summary>
        public static void SaveToFile(string path, IEnumerable<ColumnHeaderItem> cols, IEnumerable<ListViewItem> items, FileExt type)
        {
            // File.CreateText overwrites an existing file at that path.
            using (TextWriter tw = File.CreateText(path))
            {
                // Only CSV gets a header line of column texts; TXT output starts directly with
                // rows.
                if (type == FileExt.CSV)
                {
                    tw.WriteLine(string.Join(",", cols.Select(p => p.Text)));
                }
                foreach (ListViewItem item in items)
                {
                    string lineText = LineText(cols, item, type);
                    // Rows for which ClsTools.IsNullOrEmptyText returns true are left out.
                    if (!ClsTools.IsNullOrEmptyText(lineText))
                        tw.WriteLine(lineText);
                }
            }
        }

        public static string LineText(IEnumerable<ColumnHeaderItem> cols, ListViewItem item, FileExt type)
        {
            // Cells follow the order of cols, not of the list view, so cols can pick and reorder
            // columns. An Index past the item's SubItems count throws.
            var row = cols.Select(p => item.SubItems[p.Index].Text).ToArray();
            return LineText(cols, row, type);
        }

        public static string LineText(IEnumerable<ColumnHeaderItem> cols, string[] row, FileExt type)
        {
            if (type == FileExt.CSV)
            {
                // row is paired with cols by position, so row needs at least as many entries as
                // cols.
                return string.Join(",", cols.Select((p, index) => ClsTools.CsvQuote(row[index])));
            }
            else
            {
                // TXT keeps commas as separators and turns commas inside a cell into spaces, e.g.
                // "Rua A, 10" becomes "Rua A  10".
                return string.Join(",", cols.Select((p, index) => row[index].Replace(",", " ")));
            }
            
        }
    }
}
