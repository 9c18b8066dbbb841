/*
 * Shows a dialog that adds or edits a row in the contracts table, using the controls that
 * InitializeComponent builds in the designer part of this class. The constructor needs a fixed
 * order: build the controls, bind the client, tariff and employee lists to DataTables in
 * LoadComboBoxes, then either select the stored values in LoadContractData or set defaults for a
 * new contract. BtnSave_Click passes the ids behind the selected items to an UPDATE or an INSERT …
 * RETURNING, chosen by contractId. Database errors during loading and saving are caught and shown
 * in message boxes, and the form stays open.
 */
using Npgsql;
using System;
using System.Data;
using System.Windows.Forms;

namespace ProviderApp
{
    public partial class AddEditContractForm : Form
    {
        /// <summary>
        /// A null value means add mode. It is set once in the constructor and read when loading and
        /// saving.
        /// </summary>
        private int? contractId = null;

        public AddEditContractForm(int? id = null)
        {
            contractId = id;

            // Must come first, because every later step uses the controls it creates.
            InitializeComponent();

            // The lists must be bound before LoadContractData runs, because SelectedValue can only
            // pick a value that is present in the bound table.
            LoadComboBoxes();

            if (contractId.HasValue)
            {
                this.Text = "Редактирование договора";
                LoadContractData();
            }
            else
            {
                this.Text = "Добавление договора";
                // Sets the defaults for a new contract: today's date and the "active" status,
                // which is also the designer's initial selection.
                dtpSignDate.Value = DateTime.Now;
                cmbStatus.SelectedItem = "active";
            }
        }

        private void LoadComboBoxes()
        {
            try
            {
                using (NpgsqlConnection conn = DBConnection.GetConnection())
                {
                    // In PostgreSQL, || with a NULL operand gives NULL, so a client missing either
                    // name part shows a blank entry.
                    string clientsQuery = "SELECT client_id, last_name || ' ' || first_name AS name FROM clients ORDER BY last_name";
                    using (NpgsqlCommand cmd = new NpgsqlCommand(clientsQuery, conn))
                    using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(cmd))
                    {
                        DataTable dt = new DataTable();
                        adapter.Fill(dt);
                        // Because ValueMember is set, SelectedValue later yields the id column
                        // rather than the row object, and the save commands rely on that.
                        cmbClient.DisplayMember = "name";
                        cmbClient.ValueMember = "client_id";
                        cmbClient.DataSource = dt;
                    }

                    string tariffsQuery = "SELECT tariff_id, name FROM tariffs ORDER BY name";
                    using (NpgsqlCommand cmd = new NpgsqlCommand(tariffsQuery, conn))
                    using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(cmd))
                    {
                        DataTable dt = new DataTable();
                        adapter.Fill(dt);
                        cmbTariff.DisplayMember = "name";
                        cmbTariff.ValueMember = "tariff_id";
                        cmbTariff.DataSource = dt;
                    }

                    string employeesQuery = "SELECT employee_id, last_name || ' ' || first_name AS name FROM employees ORDER BY last_name";
                    using (NpgsqlCommand cmd = new NpgsqlCommand(employeesQuery, conn))
                    using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(cmd))
                    {
                        DataTable dt = new DataTable();
                        adapter.Fill(dt);
                        cmbEmployee.DisplayMember = "name";
                        cmbEmployee.ValueMember = "employee_id";
                        cmbEmployee.DataSource = dt;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure in any query skips the bindings after it. Those lists stay empty, and
                // saving then stops at the check for empty fields.
                MessageBox.Show("Ошибка загрузки данных: " + ex.Message);
            }
        }

        private void LoadContractData()
        {
            try
            {
                using (NpgsqlConnection conn = DBConnection.GetConnection())
                {
                    string query = "SELECT client_id, tariff_id, employee_id, sign_date, status FROM contracts WHERE contract_id = @id";
                    using (NpgsqlCommand cmd = new NpgsqlCommand(query, conn))
                    {
                        cmd.Parameters.AddWithValue("@id", contractId.Value);
                        using (NpgsqlDataReader reader = cmd.ExecuteReader())
                        {
                            // With no matching row, the controls keep the first-item selections
                            // made by binding and the designer.
                            if (reader.Read())
                            {
                                cmbClient.SelectedValue = reader["client_id"];
                                cmbTariff.SelectedValue = reader["tariff_id"];
                                cmbEmployee.SelectedValue = reader["employee_id"];

                                // Values that are not a DateTime go through Convert.ToDateTime. A
                                // NULL sign_date would throw there and reach the catch below.
                                var dateObj = reader["sign_date"];
                                if (dateObj is DateTime dateTime)
                                {
                                    dtpSignDate.Value = dateTime;
                                }
                                else
                                {
                                    dtpSignDate.Value = Convert.ToDateTime(dateObj);
                                }

                                // A status text that is not one of the three designer items leaves
                                // the current selection unchanged.
                                cmbStatus.SelectedItem = reader["status"].ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ошибка загрузки договора: " + ex.Message);
            }
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            // Only the bound lists can lack a value. The status list and the date picker always
            // hold one.
            if (cmbClient.SelectedValue == null || cmbTariff.SelectedValue == null || cmbEmployee.SelectedValue == null)
            {
                MessageBox.Show("Заполните все поля.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                using (NpgsqlConnection conn = DBConnection.GetConnection())
                {
                    if (contractId.HasValue)
                    {
                        // UPDATE
                        string query = @"UPDATE contracts SET client_id=@client, tariff_id=@tariff, employee_id=@employee, 
                                      sign_date=@date, status=@status WHERE contract_id=@id";
                        using (NpgsqlCommand cmd = new NpgsqlCommand(query, conn))
                        {
                            cmd.Parameters.AddWithValue("@id", contractId.Value);
                            cmd.Parameters.AddWithValue("@client", cmbClient.SelectedValue);
                            cmd.Parameters.AddWithValue("@tariff", cmbTariff.SelectedValue);
                            cmd.Parameters.AddWithValue("@employee", cmbEmployee.SelectedValue);
                            // .Date drops the time of day, so a new contract saved today stores
                            // today's date at midnight.
                            cmd.Parameters.AddWithValue("@date", dtpSignDate.Value.Date);
                            cmd.Parameters.AddWithValue("@status", cmbStatus.SelectedItem.ToString());
                            cmd.ExecuteNonQuery();
                        }
                        MessageBox.Show("Договор успешно обновлён!", "Успех", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        // INSERT (contract_id SERIAL — БД генерирует автоматически)
                        string query = @"INSERT INTO contracts (client_id, tariff_id, employee_id, sign_date, status) 
                                      VALUES (@client, @tariff, @employee, @date, @status)
                                      RETURNING contract_id";
                        using (NpgsqlCommand cmd = new NpgsqlCommand(query, conn))
                        {
                            cmd.Parameters.AddWithValue("@client", cmbClient.SelectedValue);
                            cmd.Parameters.AddWithValue("@tariff", cmbTariff.SelectedValue);
                            cmd.Parameters.AddWithValue("@employee", cmbEmployee.SelectedValue);
                            cmd.Parameters.AddWithValue("@date", dtpSignDate.Value.Date);
                            cmd.Parameters.AddWithValue("@status", cmbStatus.SelectedItem.ToString());
                            // RETURNING contract_id makes ExecuteScalar return the key generated
                            // by the database.
                            int newId = Convert.ToInt32(cmd.ExecuteScalar());
                            MessageBox.Show($"Договор №{newId} успешно добавлен!", "Успех", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }

                // Reached only when the command does not throw. On an error the dialog stays open
                // with its entries kept.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (PostgresException ex) when (ex.SqlState == PostgresErrorCodes.UniqueViolation)
            {
                // Only a unique-constraint violation reaches this message. Every other error shows
                // the exception text in the next handler.
                MessageBox.Show("Ошибка: такой договор уже существует. Попробуйте снова.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ошибка сохранения: " + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // Closes the dialog and reports Cancel, so the caller knows nothing was saved.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
