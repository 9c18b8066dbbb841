using System.Data;
using System.IO;
using OfficeOpenXml;
using ProviderApp;

public class HelpersTests : UiTest
{
    [Fact]
    public void MaskSensitiveDataMasksEachKindBelowManager()
    {
        // Masking applies only below manager, so the test signs in as auditor.
        Ui.SignIn("auditor");

        // Strings this short become just "***".
        Assert.Equal("***", AuthHelper.MaskSensitiveData("ab"));
        // Ten digits keep the last four after "**** ", twelve digits keep the last three, and the
        // hyphenated phone keeps its last three digits.
        Assert.Equal("**** 3456", AuthHelper.MaskSensitiveData("4510123456"));
        Assert.Equal("***678", AuthHelper.MaskSensitiveData("451012345678"));
        Assert.Equal("***-***-567", AuthHelper.MaskSensitiveData("8-999-123-45-67"));
        // The +7 number keeps its first two and last four digits. The email keeps two letters and
        // the domain. Other text keeps its first and last three characters.
        Assert.Equal("79*****4567", AuthHelper.MaskSensitiveData("+7(999)123-45-67"));
        Assert.Equal("iv***@mail.ru", AuthHelper.MaskSensitiveData("ivanov@mail.ru"));
        Assert.Equal("Сан***ург", AuthHelper.MaskSensitiveData("Санкт-Петербург"));
    }

    [Fact]
    public void PassportIsMaskedBelowManagerAndFullForManager()
    {
        int id = Db.Int("INSERT INTO clients (last_name, first_name, passport_series, passport_number) VALUES ('Паспортов', 'Иван', '4510', '123456') RETURNING client_id");

        Ui.SignIn("auditor");
        Assert.Equal("**** 3456", AuthHelper.GetMaskedPassportFromDb(id));
        // An unknown client id gives "***".
        Assert.Equal("***", AuthHelper.GetMaskedPassportFromDb(-1));

        Ui.SignIn("manager");
        Assert.Equal("4510 123456", AuthHelper.GetMaskedPassportFromDb(id));
        // A manager sees every value unmasked.
        Assert.Equal("+7(999)123-45-67", AuthHelper.MaskSensitiveData("+7(999)123-45-67"));
    }

    [Fact]
    public void InsertAndGetIdReturnsTheTablesOwnIdAndUpdateRuns()
    {
        string name = Ui.Unique("Помощник");

        // The trailing semicolon must not break the insert. Each call returns the id from its own
        // table's key.
        int tariffId = DatabaseHelper.InsertAndGetId("INSERT INTO tariffs (name, monthly_price, speed_mbit) VALUES (@name, 100, 10);",
            cmd => cmd.Parameters.AddWithValue("@name", name));
        int clientId = DatabaseHelper.InsertAndGetId("INSERT INTO clients (last_name, first_name) VALUES (@name, 'Иван')",
            cmd => cmd.Parameters.AddWithValue("@name", name));
        DatabaseHelper.Update("UPDATE tariffs SET speed_mbit = 20 WHERE tariff_id = @id",
            cmd => cmd.Parameters.AddWithValue("@id", tariffId));

        Assert.Equal(name, Db.Scalar("SELECT name FROM tariffs WHERE tariff_id = @p0 AND speed_mbit = 20", tariffId));
        Assert.Equal(name, Db.Scalar("SELECT last_name FROM clients WHERE client_id = @p0", clientId));
    }

    [Fact]
    public void ExportToExcelWritesBoldGreyHeaderAndRows()
    {
        var table = new DataTable();
        table.Columns.Add("Тариф");
        table.Columns.Add("Скорость", typeof(int));
        table.Rows.Add("Базовый", 100);
        string path = Path.Combine(Path.GetTempPath(), Ui.Unique("excel") + ".xlsx");

        var texts = Ui.Run(() => ExcelExporter.ExportToExcel(table, "Тарифы", "Тарифы.xlsx"), Ui.SaveAs(path), Ui.Press("OK"));

        Assert.StartsWith("Экспорт завершён!", texts[1]);
        using var package = new ExcelPackage(new FileInfo(path));
        var sheet = package.Workbook.Worksheets["Тарифы"];
        Assert.Equal("Скорость", sheet.Cells[1, 2].Value);
        Assert.True(sheet.Cells[1, 2].Style.Font.Bold);
        // The header row is bold with a light grey fill, FFD3D3D3. Integer cells are read back as
        // the text "100".
        Assert.Equal("FFD3D3D3", sheet.Cells[1, 2].Style.Fill.BackgroundColor.Rgb);
        Assert.Equal("Базовый", sheet.Cells[2, 1].Value);
        Assert.Equal("100", sheet.Cells[2, 2].Value);
    }
}
