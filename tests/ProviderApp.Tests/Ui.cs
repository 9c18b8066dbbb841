/*
 * Drives the WinForms UI and the database for tests. Ui signs in under a role, opens the main
 * window and reaches controls through private fields by reflection. Run answers modal windows that
 * appear while an action runs, and Press and SaveAs build ready-made answers. Db inserts rows
 * through numbered parameters and returns the generated ids, so tests can set up clients, tariffs,
 * contracts and payments. UiTest disposes every window still open after a test.
 */
using System.Reflection;
using System.Threading;
using Npgsql;
using ProviderApp;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Помощники тестов: вход под ролью, главное окно, ответы на модальные окна, запросы к базе
internal static class Ui
{
    /// <summary>
    /// Logs out first so a session from an earlier test does not carry over; the password is the
    /// role plus "123", so "admin" signs in with "admin123".
    /// </summary>
    public static void SignIn(string role)
    {
        AuthHelper.Logout();
        Assert.True(AuthHelper.Login(role, role + "123"));
    }

    // Выполняет action; каждое модальное окно, открытое за это время, по очереди получает свой ответ,
    // лишние закрываются, как и окно, чей ответ упал. Возвращает текст каждого окна (у MessageBox — его сообщение).
    public static List<string> Run(Action action, params Action<Form>[] answers)
    {
        Application.DoEvents();
        // Windows already open before the action are never answered.
        var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
        var texts = new List<string>();
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            // The timer ticks on the UI thread even while a modal loop blocks the action, so the
            // newest visible modal window not yet seen is picked up here.
            Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !seen.Contains(f));
            if (form == null) return;
            seen.Add(form);
            texts.Add(form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(form) as string ?? form.Text);
            // Answers follow the order in which windows appear: with two answers, the third window
            // gets the default Close.
            Action<Form> answer = texts.Count <= answers.Length ? answers[texts.Count - 1] : f => f.Close();
            // BeginInvoke lets the Tick handler return before the answer runs; a failing answer
            // still closes its window, so the modal loop can end.
            form.BeginInvoke(new Action(() => { try { answer(form); } catch { form.Close(); throw; } }));
        };
        timer.Start();
        try { action(); }
        finally { timer.Dispose(); }
        return texts;
    }

    public static Action<Form> Press(string text) => form => Controls(form).OfType<Button>().First(b => b.Text == text).PerformClick();

    // Окно сохранения файла: имя файла и кнопка «Save»
    public static Action<Form> SaveAs(string path) => form =>
    {
        // The exact-type check skips ComboBox subclasses.
        Controls(form).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown && c.GetType() == typeof(ComboBox)).Text = path;
        Press("Save")(form);
    };

    public static IEnumerable<Control> Controls(Control parent) =>
        parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));

    public static T Field<T>(object owner, string name) =>
        (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

    public static void Click(object owner, string button) => Field<Button>(owner, button).PerformClick();

    /// <summary>
    /// Takes pairs of field name and value; an odd count throws at the last name.
    /// </summary>
    public static void Fill(Form form, params string[] fieldsAndValues)
    {
        for (int i = 0; i < fieldsAndValues.Length; i += 2)
            Field<Control>(form, fieldsAndValues[i]).Text = fieldsAndValues[i + 1];
    }

    // Главное окно, как его открывает программа после входа, и страница за кнопкой меню
    public static T Open<T>(string menuButton, out MainForm main) where T : UserControl
    {
        MainForm form = null;
        // Asserts that no modal window appeared while the main window opened.
        Assert.Empty(Run(() =>
        {
            form = new MainForm();
            form.Show();
            Click(form, menuButton);
            Application.DoEvents();
        }));
        main = form;
        // The page shown by the menu button is taken as the first control inside contentWrapper.
        return (T)Field<Panel>(main, "contentWrapper").Controls[0];
    }

    public static void Select(DataGridView grid, string column, object value)
    {
        // Compares by ToString, so an int id matches a cell that holds the same number; First
        // throws when no row matches.
        DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells[column].Value.ToString() == value.ToString());
        grid.CurrentCell = row.Cells[column];
    }

    public static List<string> Column(DataGridView grid, string column) =>
        grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value.ToString()).ToList();

    // Выполняет action в отдельном потоке: Application.Exit не задевает другие тесты
    public static void OnOwnThread(Action action)
    {
        Exception error = null;
        var thread = new Thread(() => { try { action(); } catch (Exception ex) { error = ex; } });
        // WinForms controls need a single-threaded apartment.
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        thread.Join();
        // The original exception is kept as the inner one, with its stack trace.
        if (error != null) throw new Exception(error.Message, error);
    }

    /// <summary>
    /// Adds the first 8 hex characters of a new GUID, so "Client" becomes something like
    /// "Client3f2a9c1b".
    /// </summary>
    public static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
}

internal static class Db
{
    public static object Scalar(string sql, params object[] values)
    {
        using var conn = DBConnection.GetConnection();
        using var cmd = new NpgsqlCommand(sql, conn);
        for (int i = 0; i < values.Length; i++)
            cmd.Parameters.AddWithValue("p" + i, values[i]);
        return cmd.ExecuteScalar();
    }

    public static int Int(string sql, params object[] values) => Convert.ToInt32(Scalar(sql, values));

    public static int Client(string lastName, string phone = null, string address = null) =>
        Int("INSERT INTO clients (last_name, first_name, phone, address, birth_date) VALUES (@p0, 'Анна', @p1, @p2, '1985-01-02') RETURNING client_id",
            lastName, (object)phone ?? DBNull.Value, (object)address ?? DBNull.Value);

    public static int Tariff(string name) =>
        Int("INSERT INTO tariffs (name, monthly_price, speed_mbit) VALUES (@p0, 500, 100) RETURNING tariff_id", name);

    public static int Contract(int clientId, int tariffId, DateTime signDate) =>
        Int("INSERT INTO contracts (client_id, tariff_id, employee_id, sign_date) SELECT @p0, @p1, MIN(employee_id), @p2 FROM employees RETURNING contract_id",
            clientId, tariffId, signDate);

    public static void Pay(int contractId, decimal amount) =>
        Scalar("INSERT INTO payments (contract_id, amount) VALUES (@p0, @p1)", contractId, amount);
}

// Закрывает окна, оставшиеся после теста
public abstract class UiTest : IDisposable
{
    public void Dispose()
    {
        // ToList copies the list first, because disposing a form removes it from OpenForms.
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            form.Dispose();
    }
}
