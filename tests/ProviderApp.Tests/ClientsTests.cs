using System.IO;
using System.Text;
using ProviderApp;

/// <summary>
/// Clients page tests by role: the manager adds and edits, the auditor sees masked data, the admin
/// deletes, and export writes CSV.
/// </summary>
public class ClientsTests : UiTest
{
    [Fact]
    public void ManagerAddsClientWithBirthDate()
    {
        Ui.SignIn("manager");
        var page = Ui.Open<ClientsForm>("btnClients", out _);
        // A unique surname lets the new row be found by name in a shared database.
        string lastName = Ui.Unique("Орлов");

        var texts = Ui.Run(() => Ui.Click(page, "btnAdd"),
            form => { Ui.Fill(form, "txtLastName", lastName, "txtFirstName", "Пётр", "txtBirthDate", "1990-05-12"); Ui.Click(form, "btnSave"); },
            Ui.Press("OK"));

        int id = Db.Int("SELECT client_id FROM clients WHERE last_name = @p0", lastName);
        // The confirmation carries the id the database assigned, so the row is read back by
        // surname first.
        Assert.Equal($"Клиент №{id} добавлен!", texts[1]);
        Assert.Equal(new DateTime(1990, 5, 12), Db.Scalar("SELECT birth_date FROM clients WHERE client_id = @p0", id));
        Assert.Contains(lastName, Ui.Column(Ui.Field<DataGridView>(page, "dgvClients"), "last_name"));
    }

    [Fact]
    public void NamesAreRequiredAndBirthDateIsOptional()
    {
        Ui.SignIn("manager");
        string lastName = Ui.Unique("Зайцев");
        using var form = new AddEditClientForm(null);

        var texts = Ui.Run(() => form.ShowDialog(),
            f =>
            {
                // The first save with empty names must be refused. That refusal is the first
                // message box; the second save succeeds.
                Ui.Click(f, "btnSave");
                // A whitespace-only birth date counts as absent and is stored as NULL.
                Ui.Fill(f, "txtLastName", lastName, "txtFirstName", "Ян", "txtBirthDate", "  ");
                Ui.Click(f, "btnSave");
            },
            Ui.Press("OK"), Ui.Press("OK"));

        Assert.Equal("Заполните фамилию и имя.", texts[1]);
        Assert.StartsWith("Клиент №", texts[2]);
        Assert.Equal(DBNull.Value, Db.Scalar("SELECT birth_date FROM clients WHERE last_name = @p0", lastName));
    }

    [Fact]
    public void AuditorReadsMaskedClientsAndManagerFullOnes()
    {
        string lastName = Ui.Unique("Лебедев");
        Db.Client(lastName, "+7 999 123-45-67", "Москва, ул. Ленина, 1");

        Ui.SignIn("auditor");
        var grid = Ui.Field<DataGridView>(Ui.Open<ClientsForm>("btnClients", out var main), "dgvClients");
        Ui.Select(grid, "last_name", lastName);
        // The auditor sees only the last two digits of the phone and only the city part of the
        // address.
        Assert.Equal("***-***-67", grid.CurrentRow.Cells["phone"].Value);
        Assert.Equal("Москва, ***", grid.CurrentRow.Cells["address"].Value);
        // The auditor must have no visible add, edit, delete or export buttons.
        Assert.DoesNotContain(Ui.Controls(main).OfType<Button>(), b => b.Visible && new[] { "Добавить", "Изменить", "Удалить", "Экспорт Excel" }.Contains(b.Text));
        // The auditor's window is disposed before signing in again as manager.
        main.Dispose();

        Ui.SignIn("manager");
        var page = Ui.Open<ClientsForm>("btnClients", out _);
        grid = Ui.Field<DataGridView>(page, "dgvClients");
        Ui.Select(grid, "last_name", lastName);
        Assert.Equal("+7 999 123-45-67", grid.CurrentRow.Cells["phone"].Value);
        Assert.True(Ui.Field<Button>(page, "btnEdit").Visible);
        // The manager may edit, but deleting stays with the admin.
        Assert.False(Ui.Field<Button>(page, "btnDelete").Visible);
    }

    [Fact]
    public void ManagerEditsClientWithItsBirthDate()
    {
        string lastName = Ui.Unique("Соколов");
        int id = Db.Client(lastName);
        Ui.SignIn("manager");
        var page = Ui.Open<ClientsForm>("btnClients", out _);
        Ui.Select(Ui.Field<DataGridView>(page, "dgvClients"), "client_id", id);
        string loadedBirthDate = null;

        var texts = Ui.Run(() => Ui.Click(page, "btnEdit"),
            form =>
            {
                loadedBirthDate = Ui.Field<Control>(form, "txtBirthDate").Text;
                // 1986-02-30 is not a real date and must be refused with the format message. The
                // corrected 1986-02-03 then saves.
                Ui.Fill(form, "txtFirstName", "Мария", "txtBirthDate", "1986-02-30");
                Ui.Click(form, "btnSave");
                Ui.Fill(form, "txtBirthDate", "1986-02-03");
                Ui.Click(form, "btnSave");
            },
            Ui.Press("OK"), Ui.Press("OK"));

        // The edit dialog must show the stored birth date as yyyy-MM-dd.
        Assert.Equal("1985-01-02", loadedBirthDate);
        Assert.Equal(new[] { "Введите дату рождения в формате ГГГГ-ММ-ДД.", "Клиент обновлён!" }, texts.Skip(1));
        Assert.Equal("Мария", Db.Scalar("SELECT first_name FROM clients WHERE client_id = @p0", id));
        Assert.Equal(new DateTime(1986, 2, 3), Db.Scalar("SELECT birth_date FROM clients WHERE client_id = @p0", id));
    }

    [Fact]
    public void AdminDeletesClient()
    {
        int id = Db.Client(Ui.Unique("Козлов"));
        Ui.SignIn("admin");
        var page = Ui.Open<ClientsForm>("btnClients", out _);
        var grid = Ui.Field<DataGridView>(page, "dgvClients");
        Ui.Select(grid, "client_id", id);

        var texts = Ui.Run(() => Ui.Click(page, "btnDelete"), Ui.Press("Yes"), Ui.Press("OK"));

        Assert.Equal(new[] { "Удалить клиента?", "Клиент удалён." }, texts);
        Assert.Equal(0, Db.Int("SELECT COUNT(*) FROM clients WHERE client_id = @p0", id));
        Assert.DoesNotContain(id.ToString(), Ui.Column(grid, "client_id"));
    }

    [Fact]
    public void ManagerExportsClientsToQuotedCsv()
    {
        // The embedded double quote checks CSV escaping: О"Нил must be written as "О""Нил".
        string lastName = Ui.Unique("О\"Нил");
        int id = Db.Client(lastName, "8-999-000-11-22");
        Ui.SignIn("manager");
        var page = Ui.Open<ClientsForm>("btnClients", out _);
        string path = Path.Combine(Path.GetTempPath(), Ui.Unique("clients") + ".csv");

        var texts = Ui.Run(() => Ui.Click(page, "btnExport"), Ui.SaveAs(path), Ui.Press("OK"));

        Assert.StartsWith("Экспорт в CSV завершён!", texts[1]);
        byte[] bytes = File.ReadAllBytes(path);
        // The file must begin with the UTF-8 byte order mark EF BB BF.
        Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF }, bytes.Take(3));
        string[] lines = File.ReadAllLines(path, Encoding.UTF8);
        Assert.Equal("\"ID\";\"Фамилия\";\"Имя\";\"Отчество\";\"Телефон\";\"Адрес\"", lines[0]);
        // Every field is quoted and separated by semicolons. The empty middle name and empty
        // address come out as "".
        Assert.Contains($"\"{id}\";\"{lastName.Replace("\"", "\"\"")}\";\"Анна\";\"\";\"8-999-000-11-22\";\"\"", lines);
    }
}
