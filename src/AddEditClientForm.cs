/*
 * Shows a modal dialog that adds a row to the clients table, or edits one when the constructor
 * gets an id. The constructor stacks six labelled text boxes through AddField and, in edit mode,
 * fills them through LoadData. BtnSave_Click checks the input, then runs an UPDATE when clientId
 * has a value or an INSERT otherwise, and closes with DialogResult.OK. The Cancel button closes
 * with DialogResult.Cancel. clientId is the only state shared between these steps and decides
 * which path each one takes.
 */
using Npgsql;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ProviderApp
{
    public class AddEditClientForm : Form
    {
        private Guna.UI2.WinForms.Guna2TextBox txtLastName;
        private Guna.UI2.WinForms.Guna2TextBox txtFirstName;
        private Guna.UI2.WinForms.Guna2TextBox txtMiddleName;
        private Guna.UI2.WinForms.Guna2TextBox txtPhone;
        private Guna.UI2.WinForms.Guna2TextBox txtAddress;
        private Guna.UI2.WinForms.Guna2TextBox txtBirthDate;
        private Guna.UI2.WinForms.Guna2Button btnSave;
        private Guna.UI2.WinForms.Guna2Button btnCancel;
        private Label lblTitle;

        /// <summary>
        /// A null value means add mode. It is set once in the constructor and read by LoadData and
        /// BtnSave_Click to choose between reading, updating or inserting.
        /// </summary>
        private int? clientId = null;

        public AddEditClientForm(int? id = null)
        {
            clientId = id;
            this.Size = new Size(500, 550);
            this.StartPosition = FormStartPosition.CenterParent;
            this.BackColor = Color.FromArgb(30, 30, 30);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;

            lblTitle = new Label
            {
                Text = id.HasValue ? "Редактирование клиента" : "Добавление клиента",
                ForeColor = Color.White,
                Font = new Font("Segoe UI", 16, FontStyle.Bold),
                Location = new Point(20, 20),
                AutoSize = true
            };
            this.Controls.Add(lblTitle);

            // y is the top of the next row, and each AddField call moves it down by step. The rows
            // start at 80, 135, 190, 245, 300 and 355, and y ends at 410, so the buttons sit at
            // 430.
            int y = 80;
            int step = 55;

            // The order of these calls sets the on-screen order. Each returned box is kept in a
            // field that LoadData and BtnSave_Click read later.
            txtLastName = AddField("Фамилия:", ref y, step);
            txtFirstName = AddField("Имя:", ref y, step);
            txtMiddleName = AddField("Отчество:", ref y, step);
            txtBirthDate = AddField("Дата рождения (ГГГГ-ММ-ДД):", ref y, step);
            txtPhone = AddField("Телефон:", ref y, step);
            txtAddress = AddField("Адрес:", ref y, step);

            btnSave = new Guna.UI2.WinForms.Guna2Button
            {
                Text = "Сохранить",
                FillColor = Color.FromArgb(230, 92, 0),
                ForeColor = Color.White,
                Location = new Point(100, y + 20),
                Size = new Size(120, 40),
                BorderRadius = 8
            };
            btnSave.Click += BtnSave_Click;
            this.Controls.Add(btnSave);

            btnCancel = new Guna.UI2.WinForms.Guna2Button
            {
                Text = "Отмена",
                FillColor = Color.FromArgb(80, 80, 80),
                ForeColor = Color.White,
                Location = new Point(240, y + 20),
                Size = new Size(120, 40),
                BorderRadius = 8
            };
            // On a form shown with ShowDialog, assigning DialogResult closes it, so this handler
            // needs no Close call.
            btnCancel.Click += (s, e) => this.DialogResult = DialogResult.Cancel;
            this.Controls.Add(btnCancel);

            // LoadData has to run after every text box exists, because it writes straight into
            // those fields.
            if (id.HasValue)
                LoadData();
        }

        /// <summary>
        /// Places the label at x 20, ten pixels lower than its box at x 190, then advances the
        /// caller's y through ref. The placeholder is the label minus its trailing colon, so "Имя:"
        /// gives "Введите Имя".
        /// </summary>
        private Guna.UI2.WinForms.Guna2TextBox AddField(string label, ref int y, int step)
        {
            Label lbl = new Label
            {
                Text = label,
                ForeColor = Color.FromArgb(200, 200, 200),
                Location = new Point(20, y + 10),
                Size = new Size(160, 25)
            };
            this.Controls.Add(lbl);

            Guna.UI2.WinForms.Guna2TextBox txt = new Guna.UI2.WinForms.Guna2TextBox
            {
                PlaceholderText = $"Введите {label.TrimEnd(':')}",
                FillColor = Color.FromArgb(45, 45, 45),
                ForeColor = Color.White,
                BorderColor = Color.FromArgb(230, 92, 0),
                Location = new Point(190, y),
                Size = new Size(260, 40),
                BorderRadius = 8
            };
            this.Controls.Add(txt);

            y += step;
            return txt;
        }

        private void LoadData()
        {
            // The connection and the commands on it are disposed when the using blocks end. The
            // commands run on the connection as returned, with no Open call here.
            using (NpgsqlConnection conn = DBConnection.GetConnection())
            {
                string query = "SELECT last_name, first_name, middle_name, phone, address, birth_date FROM clients WHERE client_id = @id";
                using (NpgsqlCommand cmd = new NpgsqlCommand(query, conn))
                {
                    cmd.Parameters.AddWithValue("@id", clientId.Value);
                    using (NpgsqlDataReader reader = cmd.ExecuteReader())
                    {
                        // If no row matches the id, every box stays empty. A later save still runs
                        // the UPDATE, which then matches no row.
                        if (reader.Read())
                        {
                            // ToString on DBNull gives an empty string, so NULL text columns show
                            // as empty boxes.
                            txtLastName.Text = reader["last_name"].ToString();
                            txtFirstName.Text = reader["first_name"].ToString();
                            txtMiddleName.Text = reader["middle_name"].ToString();
                            txtPhone.Text = reader["phone"].ToString();
                            txtAddress.Text = reader["address"].ToString();
                            // Needs its own check because casting DBNull to DateTime would throw.
                            // The yyyy-MM-dd output matches the format hint in the label.
                            if (reader["birth_date"] != DBNull.Value)
                            {
                                DateTime birthDate = (DateTime)reader["birth_date"];
                                txtBirthDate.Text = birthDate.ToString("yyyy-MM-dd");
                            }
                            else
                            {
                                txtBirthDate.Text = "";
                            }
                        }
                    }
                }
            }
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            // Only surname and first name are required, and text made only of whitespace counts as
            // empty.
            if (string.IsNullOrWhiteSpace(txtLastName.Text) || string.IsNullOrWhiteSpace(txtFirstName.Text))
            {
                MessageBox.Show("Заполните фамилию и имя.");
                return;
            }

            // An empty birth date is allowed and later stored as NULL. Non-empty text must pass
            // DateTime.TryParse, which follows the current culture and so can accept forms other
            // than yyyy-MM-dd.
            if (!string.IsNullOrWhiteSpace(txtBirthDate.Text) && !DateTime.TryParse(txtBirthDate.Text, out _))
            {
                MessageBox.Show("Введите дату рождения в формате ГГГГ-ММ-ДД.");
                return;
            }

            using (NpgsqlConnection conn = DBConnection.GetConnection())
            {
                // clientId chooses the path: a value updates that row, and null inserts a new one.
                if (clientId.HasValue)
                {
                    // Обновление
                    string query = @"UPDATE clients SET 
                last_name=@last, first_name=@first, middle_name=@middle, 
                phone=@phone, address=@address, birth_date=@birth_date
                WHERE client_id=@id";
                    using (NpgsqlCommand cmd = new NpgsqlCommand(query, conn))
                    {
                        cmd.Parameters.AddWithValue("@id", clientId.Value);
                        cmd.Parameters.AddWithValue("@last", txtLastName.Text);
                        cmd.Parameters.AddWithValue("@first", txtFirstName.Text);
                        cmd.Parameters.AddWithValue("@middle", txtMiddleName.Text);
                        cmd.Parameters.AddWithValue("@phone", txtPhone.Text);
                        cmd.Parameters.AddWithValue("@address", txtAddress.Text);
                        // DateTime.Parse gets the same text that passed TryParse above, so it does
                        // not throw here. Blank text becomes SQL NULL.
                        cmd.Parameters.AddWithValue("@birth_date", string.IsNullOrWhiteSpace(txtBirthDate.Text) ? DBNull.Value : DateTime.Parse(txtBirthDate.Text));
                        // The number of affected rows is not checked, so the success message
                        // appears even when no row matched.
                        cmd.ExecuteNonQuery();
                    }
                    MessageBox.Show("Клиент обновлён!");
                }
                else
                {
                    // Добавление
                    string query = @"INSERT INTO clients (last_name, first_name, middle_name, phone, address, birth_date) 
                          VALUES (@last, @first, @middle, @phone, @address, @birth_date)
                          RETURNING client_id";

                    using (NpgsqlCommand cmd = new NpgsqlCommand(query, conn))
                    {
                        cmd.Parameters.AddWithValue("@last", txtLastName.Text);
                        cmd.Parameters.AddWithValue("@first", txtFirstName.Text);
                        cmd.Parameters.AddWithValue("@middle", txtMiddleName.Text);
                        cmd.Parameters.AddWithValue("@phone", txtPhone.Text);
                        cmd.Parameters.AddWithValue("@address", txtAddress.Text);
                        cmd.Parameters.AddWithValue("@birth_date", string.IsNullOrWhiteSpace(txtBirthDate.Text) ? DBNull.Value : DateTime.Parse(txtBirthDate.Text));

                        // RETURNING client_id makes ExecuteScalar return the generated key, and
                        // Convert.ToInt32 turns it into the number shown to the user.
                        int newId = Convert.ToInt32(cmd.ExecuteScalar());
                        MessageBox.Show($"Клиент №{newId} добавлен!");
                    }
                }
            }
            // Reached only when the command completes without throwing. The caller sees OK only
            // after a successful save.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
