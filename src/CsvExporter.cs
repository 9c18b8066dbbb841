/*
 * Turns a DataTable into semicolon-separated text with every field in double quotes, asks the user
 * where to save it, and writes it as UTF-8. The whole text is built in memory before the dialog
 * opens, so cancelling discards it; any exception, including one from the file write, ends in an
 * error box instead of reaching the caller.
 */
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ProviderApp
{
    public static class CsvExporter
    {
        public static void ExportToCsv(DataTable dataTable, string fileName)
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                // Заголовки
                for (int i = 0; i < dataTable.Columns.Count; i++)
                {
                    sb.Append("\"" + dataTable.Columns[i].ColumnName + "\"");
                    if (i < dataTable.Columns.Count - 1)
                        sb.Append(";");
                }
                sb.AppendLine();

                // Данные
                foreach (DataRow row in dataTable.Rows)
                {
                    for (int i = 0; i < dataTable.Columns.Count; i++)
                    {
                        // Quotes inside a value are doubled so the quoted field stays intact: He
                        // said "hi" becomes "He said ""hi""". A DBNull value becomes an empty
                        // quoted field.
                        sb.Append("\"" + row[i].ToString().Replace("\"", "\"\"") + "\"");
                        if (i < dataTable.Columns.Count - 1)
                            sb.Append(";");
                    }
                    sb.AppendLine();
                }

                using SaveFileDialog saveFileDialog = new SaveFileDialog
                {
                    Filter = "CSV files (*.csv)|*.csv",
                    FileName = fileName.Replace(".xlsx", ".csv"),
                    DefaultExt = "csv"
                };

                // The offered name is the given one with ".xlsx" swapped for ".csv", so
                // report.xlsx is proposed as report.csv; nothing is written unless the user
                // confirms.
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    File.WriteAllText(saveFileDialog.FileName, sb.ToString(), Encoding.UTF8);
                    MessageBox.Show($"Экспорт в CSV завершён!\nФайл сохранён: {saveFileDialog.FileName}",
                        "Успех", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Ошибка экспорта: {ex.Message}", "Ошибка",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
