/*
 * Builds an .xlsx workbook in memory with EPPlus from a DataTable, asks for a save path and writes
 * the package bytes there. Row 1 holds bold column names on a light-gray fill, and data starts on
 * row 2 because EPPlus cells are 1-based. The package is built before the dialog, so cancelling
 * discards it. Failures are shown in a message box together with any inner exception message.
 */
using OfficeOpenXml;
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;

namespace ProviderApp
{
    public static class ExcelExporter
    {

        public static void ExportToExcel(DataTable dataTable, string sheetName, string fileName)
        {
            try
            {
                using (var package = new ExcelPackage())
                {
                    var worksheet = package.Workbook.Worksheets.Add(sheetName);

                    // Заголовки
                    for (int i = 0; i < dataTable.Columns.Count; i++)
                    {
                        worksheet.Cells[1, i + 1].Value = dataTable.Columns[i].ColumnName;
                        worksheet.Cells[1, i + 1].Style.Font.Bold = true;
                        worksheet.Cells[1, i + 1].Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                        worksheet.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.LightGray);
                    }

                    // Данные
                    for (int row = 0; row < dataTable.Rows.Count; row++)
                    {
                        for (int col = 0; col < dataTable.Columns.Count; col++)
                        {
                            // Each value is stored as its string form, so numbers and dates land
                            // in the sheet as text and DBNull as an empty cell; DataTable row 0
                            // goes to sheet row 2.
                            worksheet.Cells[row + 2, col + 1].Value = dataTable.Rows[row][col].ToString();
                        }
                    }

                    // Column widths are fitted after all cells are filled, so they account for the
                    // data as well as the headers.
                    worksheet.Cells.AutoFitColumns();

                    using SaveFileDialog saveDialog = new SaveFileDialog
                    {
                        Filter = "Excel files (*.xlsx)|*.xlsx",
                        FileName = fileName,
                        DefaultExt = "xlsx"
                    };

                    if (saveDialog.ShowDialog() == DialogResult.OK)
                    {
                        File.WriteAllBytes(saveDialog.FileName, package.GetAsByteArray());
                        MessageBox.Show($"Экспорт завершён!\nФайл сохранён: {saveDialog.FileName}",
                            "Успех", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Ошибка экспорта: {ex.Message}\n\n{ex.InnerException?.Message}",
                    "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
