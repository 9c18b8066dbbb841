/*
 * Dialog form that either adds a tariff row or edits an existing one in the tariffs table, with
 * the mode chosen by whether the constructor receives an id. The constructor builds the
 * dark-themed layout and, in edit mode, calls LoadTariffData to prefill the three text boxes from
 * the database. BtnSave_Click checks that no field is blank, parses price as decimal and speed as
 * int, then runs UPDATE or INSERT ... RETURNING. On success it sets DialogResult to OK; any
 * exception, parse failures included, is shown in a message box and the dialog stays open.
 */
using System;
using System.Windows.Forms;
using Npgsql;
using Guna.UI2.WinForms;

namespace ProviderApp
{
    public class AddEditTariffForm : Form
    {
        private Guna2TextBox txtName, txtPrice, txtSpeed;
        private Guna2Button btnSave, btnCancel;
        private Label lblTitle;
        /// <summary>
        /// Null means add mode, and a value is the tariff_id being edited; only the constructor
        /// assigns it, so the mode is fixed for the form's lifetime.
        /// </summary>
        private int? tariffId = null;

        public AddEditTariffForm(int? id = null)
        {
            this.tariffId = id;
            this.Size = new System.Drawing.Size(480, 420);
            this.StartPosition = FormStartPosition.CenterParent;
            this.BackColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;

            // Заголовок
            lblTitle = new Label
            {
                Text = tariffId.HasValue ? "Редактирование тарифа" : "Добавление тарифа",
                ForeColor = System.Drawing.Color.White,
                Font = new System.Drawing.Font("Segoe UI", 16, System.Drawing.FontStyle.Bold),
                Location = new System.Drawing.Point(20, 20),
                AutoSize = true
            };
            this.Controls.Add(lblTitle);

            // Rows are laid out top-down, each advancing y by step, so the three field rows start
            // at 80, 135 and 190 and the buttons sit at 245 + 20 = 265.
            int y = 80;
            int step = 55;

            // Поле: Название
            Label lblName = new Label
            {
                Text = "Название:",
                ForeColor = System.Drawing.Color.FromArgb(200, 200, 200),
                Location = new System.Drawing.Point(20, y + 10),
                Size = new System.Drawing.Size(100, 25)
            };
            // Each label is placed 10px below its box's top (y + 10) so its 25px text lines up
            // roughly with the middle of the 40px text box.
            txtName = new Guna2TextBox
            {
                PlaceholderText = "Введите название",
                FillColor = System.Drawing.Color.FromArgb(45, 45, 45),
                ForeColor = System.Drawing.Color.White,
                BorderColor = System.Drawing.Color.FromArgb(230, 92, 0),
                Location = new System.Drawing.Point(130, y),
                Size = new System.Drawing.Size(310, 40),
                BorderRadius = 8
            };
            this.Controls.Add(lblName);
            this.Controls.Add(txtName);
            y += step;

            // Поле: Цена
            Label lblPrice = new Label
            {
                Text = "Цена (руб):",
                ForeColor = System.Drawing.Color.FromArgb(200, 200, 200),
                Location = new System.Drawing.Point(20, y + 10),
                Size = new System.Drawing.Size(100, 25)
            };
            txtPrice = new Guna2TextBox
            {
                PlaceholderText = "Введите цену",
                FillColor = System.Drawing.Color.FromArgb(45, 45, 45),
                ForeColor = System.Drawing.Color.White,
                BorderColor = System.Drawing.Color.FromArgb(230, 92, 0),
                Location = new System.Drawing.Point(130, y),
                Size = new System.Drawing.Size(310, 40),
                BorderRadius = 8
            };
            this.Controls.Add(lblPrice);
            this.Controls.Add(txtPrice);
            y += step;

            // Поле: Скорость
            Label lblSpeed = new Label
            {
                Text = "Скорость (Мбит/с):",
                ForeColor = System.Drawing.Color.FromArgb(200, 200, 200),
                Location = new System.Drawing.Point(20, y + 10),
                Size = new System.Drawing.Size(100, 25)
            };
            txtSpeed = new Guna2TextBox
            {
                PlaceholderText = "Введите скорость",
                FillColor = System.Drawing.Color.FromArgb(45, 45, 45),
                ForeColor = System.Drawing.Color.White,
                BorderColor = System.Drawing.Color.FromArgb(230, 92, 0),
                Location = new System.Drawing.Point(130, y),
                Size = new System.Drawing.Size(310, 40),
                BorderRadius = 8
            };
            this.Controls.Add(lblSpeed);
            this.Controls.Add(txtSpeed);
            y += step;

            // Кнопка "Сохранить"
            btnSave = new Guna2Button
            {
                Text = "Сохранить",
                FillColor = System.Drawing.Color.FromArgb(230, 92, 0),
                ForeColor = System.Drawing.Color.White,
                Location = new System.Drawing.Point(100, y + 20),
                Size = new System.Drawing.Size(120, 40),
                BorderRadius = 8
            };
            btnSave.Click += BtnSave_Click;
            this.Controls.Add(btnSave);

            btnCancel = new Guna2Button
            {
                Text = "Отмена",
                FillColor = System.Drawing.Color.FromArgb(80, 80, 80),
                ForeColor = System.Drawing.Color.White,
                Location = new System.Drawing.Point(240, y + 20),
                Size = new System.Drawing.Size(120, 40),
                BorderRadius = 8
            };
            // Setting DialogResult closes a modal dialog, so Cancel returns without touching the
            // database.
            btnCancel.Click += (s, e) => this.DialogResult = DialogResult.Cancel;
            this.Controls.Add(btnCancel);

            // Loading runs only after every control exists, because LoadTariffData writes into
            // txtName, txtPrice and txtSpeed.
            if (tariffId.HasValue)
                LoadTariffData();
        }

        private void LoadTariffData()
        {
            try
            {
                using (var conn = DBConnection.GetConnection())
                {
                    string query = "SELECT name, monthly_price, speed_mbit FROM tariffs WHERE tariff_id = @id";
                    using (var cmd = new NpgsqlCommand(query, conn))
                    {
                        // tariffId.Value is read without a check; the only caller, the
                        // constructor, calls this method only when tariffId has a value.
                        cmd.Parameters.AddWithValue("@id", tariffId.Value);
                        using (var reader = cmd.ExecuteReader())
                        {
                            // If no row matches the id, the boxes stay empty and no message is
                            // shown; a NULL column yields an empty string, since DBNull.ToString
                            // returns empty.
                            if (reader.Read())
                            {
                                txtName.Text = reader["name"].ToString();
                                // The price is shown with the current culture's decimal
                                // formatting, the same culture decimal.Parse uses on save, so a
                                // loaded value parses back unchanged.
                                txtPrice.Text = reader["monthly_price"].ToString();
                                txtSpeed.Text = reader["speed_mbit"].ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Load errors are only reported; the form still opens with whichever fields were
                // already filled.
                MessageBox.Show("Ошибка загрузки: " + ex.Message);
            }
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            // Whitespace-only input counts as empty, and the early return keeps the dialog open so
            // the user can correct it.
            if (string.IsNullOrWhiteSpace(txtName.Text) ||
                string.IsNullOrWhiteSpace(txtPrice.Text) ||
                string.IsNullOrWhiteSpace(txtSpeed.Text))
            {
                MessageBox.Show("Заполните все поля.");
                return;
            }

            try
            {
                // Parsing happens inside the try, so text like "abc" in the price box throws
                // FormatException, which the catch below reports while the dialog stays open.
                using (var conn = DBConnection.GetConnection())
                {
                    if (tariffId.HasValue)
                    {
                        // Обновление существующего
                        string query = "UPDATE tariffs SET name=@name, monthly_price=@price, speed_mbit=@speed WHERE tariff_id=@id";
                        using (var cmd = new NpgsqlCommand(query, conn))
                        {
                            cmd.Parameters.AddWithValue("@id", tariffId.Value);
                            cmd.Parameters.AddWithValue("@name", txtName.Text);
                            cmd.Parameters.AddWithValue("@price", decimal.Parse(txtPrice.Text));
                            cmd.Parameters.AddWithValue("@speed", int.Parse(txtSpeed.Text));
                            cmd.ExecuteNonQuery();
                        }
                        MessageBox.Show("Тариф обновлён!");
                    }
                    else
                    {
                        // Добавление нового
                        string queryInsert = "INSERT INTO tariffs (name, monthly_price, speed_mbit) VALUES (@name, @price, @speed) RETURNING tariff_id";
                        using (var cmd = new NpgsqlCommand(queryInsert, conn))
                        {
                            cmd.Parameters.AddWithValue("@name", txtName.Text);
                            cmd.Parameters.AddWithValue("@price", decimal.Parse(txtPrice.Text));
                            cmd.Parameters.AddWithValue("@speed", int.Parse(txtSpeed.Text));
                            // RETURNING tariff_id makes the INSERT yield the generated key as a
                            // single value, which ExecuteScalar returns and Convert.ToInt32 turns
                            // into an int for the message.
                            int newId = Convert.ToInt32(cmd.ExecuteScalar());
                            MessageBox.Show($"Тариф №{newId} добавлен!");
                        }
                    }
                }

                // Reached only when the chosen SQL branch finished without an exception; setting
                // OK closes the dialog and tells a caller using ShowDialog that data changed.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // A database or parse error leaves DialogResult unset, so the form remains open
                // with the user's input intact.
                MessageBox.Show("Ошибка: " + ex.Message);
            }
        }
    }
}
