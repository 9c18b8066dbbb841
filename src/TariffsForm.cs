/*
 * A user control that shows the rows of the PostgreSQL `tariffs` table in a grid and offers add,
 * edit, delete and CSV export. On Load it fills the grid through LoadTariffs and shows or hides
 * buttons by the role of AuthHelper.CurrentUser. Each click handler still calls
 * AuthHelper.CheckPermission before acting. Add and edit open AddEditTariffForm modally and reload
 * only when it returns OK. Delete runs a parameterized DELETE and then reloads. Export runs its
 * own query and passes the result to CsvExporter.
 */
using Npgsql;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Guna.UI2.WinForms;

namespace ProviderApp
{
    public class TariffsForm : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Guna2Panel panel;
        private Guna2HtmlLabel lblTitle;
        private Guna2Button btnAdd;
        private Guna2Button btnEdit;
        private Guna2Button btnDelete;
        private Guna2Button btnExport;
        private Guna2DataGridView dgvTariffs;
        /// <summary>
        /// Holds the last result of LoadTariffs and is bound as the grid's DataSource; each reload
        /// replaces it with a new table.
        /// </summary>
        private DataTable tariffsTable;

        public TariffsForm()
        {
            InitializeComponent();
            // The tariff query runs when the control is loaded, not during construction.
            this.Load += new EventHandler(TariffsForm_Load);
            btnAdd.Click += new EventHandler(BtnAdd_Click);
            btnEdit.Click += new EventHandler(BtnEdit_Click);
            btnDelete.Click += new EventHandler(BtnDelete_Click);
            btnExport.Click += new EventHandler(BtnExport_Click);

            // Must come after InitializeComponent, because dgvTariffs is only created there.
            StyleDataGridView();
        }

        private void StyleDataGridView()
        {
            dgvTariffs.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(230, 92, 0);
            dgvTariffs.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            dgvTariffs.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 11, FontStyle.Bold);
            dgvTariffs.DefaultCellStyle.BackColor = Color.FromArgb(40, 40, 40);
            dgvTariffs.DefaultCellStyle.ForeColor = Color.White;
            dgvTariffs.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(45, 45, 45);
            // Without this the header back and fore colours set above are ignored in favour of the
            // system visual style.
            dgvTariffs.EnableHeadersVisualStyles = false;
        }

        private void TariffsForm_Load(object sender, EventArgs e)
        {
            LoadTariffs();

            // Hiding buttons only changes the view; each handler checks permission again. Delete
            // needs IsAdmin, the other actions IsManager.
            btnAdd.Visible = AuthHelper.CurrentUser.IsManager;
            btnEdit.Visible = AuthHelper.CurrentUser.IsManager;
            btnDelete.Visible = AuthHelper.CurrentUser.IsAdmin;
            btnExport.Visible = AuthHelper.CurrentUser.IsManager;
        }

        /// <summary>
        /// Lets other code reload the grid, for example after tariffs change elsewhere.
        /// </summary>
        public void RefreshData()
        {
            LoadTariffs();
        }

        private void LoadTariffs()
        {
            try
            {
                using (NpgsqlConnection conn = DBConnection.GetConnection())
                {
                    string query = "SELECT tariff_id, name, monthly_price, speed_mbit FROM tariffs ORDER BY tariff_id";
                    using (NpgsqlCommand cmd = new NpgsqlCommand(query, conn))
                    {
                        DataTable dt = new DataTable();
                        using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(cmd))
                        {
                            da.Fill(dt);
                        }
                        // With AutoGenerateColumns on, binding creates columns named after the SQL
                        // column names, which is why the renames below look them up by those
                        // names.
                        tariffsTable = dt;
                        dgvTariffs.DataSource = tariffsTable;

                        // Each header rename is skipped if no column of that name was generated.
                        if (dgvTariffs.Columns["tariff_id"] != null) dgvTariffs.Columns["tariff_id"].HeaderText = "ID";
                        if (dgvTariffs.Columns["name"] != null) dgvTariffs.Columns["name"].HeaderText = "Название";
                        if (dgvTariffs.Columns["monthly_price"] != null) dgvTariffs.Columns["monthly_price"].HeaderText = "Цена, руб";
                        if (dgvTariffs.Columns["speed_mbit"] != null) dgvTariffs.Columns["speed_mbit"].HeaderText = "Скорость, Мбит/с";
                    }
                }
            }
            catch (Exception ex)
            {
                // On any failure the grid keeps whatever data it had before.
                MessageBox.Show("Ошибка загрузки тарифов: " + ex.Message);
            }
        }

        private void BtnAdd_Click(object sender, EventArgs e)
        {
            if (!AuthHelper.CheckPermission("manager")) return;

            // Both add log entries use record id 0, because the new tariff's id is not available
            // here.
            AuthHelper.LogAction("Попытка добавления тарифа", "tariffs", 0);

            // Constructed with null in place of a tariff id; the using block disposes the dialog
            // after it closes.
            using (AddEditTariffForm addForm = new AddEditTariffForm(null))
            {
                // On Cancel nothing is logged and the grid is not reloaded.
                if (addForm.ShowDialog() == DialogResult.OK)
                {
                    AuthHelper.LogAction("Тариф добавлен", "tariffs", 0);
                    LoadTariffs();
                }
            }
        }

        private void BtnEdit_Click(object sender, EventArgs e)
        {
            if (!AuthHelper.CheckPermission("manager")) return;
            // CurrentRow is null when the grid is empty or nothing is selected.
            if (dgvTariffs.CurrentRow == null)
            {
                MessageBox.Show("Выберите тариф.");
                return;
            }
            // The id comes from the tariff_id cell of the current row; a row showing ID 3 opens
            // the form for tariff 3.
            int tariffId = Convert.ToInt32(dgvTariffs.CurrentRow.Cells["tariff_id"].Value);

            AuthHelper.LogAction($"Попытка редактирования тарифа ID={tariffId}", "tariffs", tariffId);

            using (AddEditTariffForm editForm = new AddEditTariffForm(tariffId))
            {
                if (editForm.ShowDialog() == DialogResult.OK)
                {
                    AuthHelper.LogAction($"Тариф ID={tariffId} отредактирован", "tariffs", tariffId);
                    LoadTariffs();
                }
            }
        }

        private void BtnDelete_Click(object sender, EventArgs e)
        {
            if (!AuthHelper.CheckPermission("admin")) return;
            if (dgvTariffs.CurrentRow == null)
            {
                MessageBox.Show("Выберите тариф.");
                return;
            }

            // Answering No leaves everything unchanged.
            if (MessageBox.Show("Удалить тариф?", "Подтверждение", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                int tariffId = Convert.ToInt32(dgvTariffs.CurrentRow.Cells["tariff_id"].Value);
                try
                {
                    using (NpgsqlConnection conn = DBConnection.GetConnection())
                    {
                        string query = "DELETE FROM tariffs WHERE tariff_id = @id";
                        using (NpgsqlCommand cmd = new NpgsqlCommand(query, conn))
                        {
                            cmd.Parameters.AddWithValue("@id", tariffId);
                            cmd.ExecuteNonQuery();
                        }
                    }

                    // Logging, reloading and the confirmation run only if ExecuteNonQuery did not
                    // throw.
                    AuthHelper.LogAction($"Тариф ID={tariffId} удалён", "tariffs", tariffId);
                    LoadTariffs();
                    MessageBox.Show("Тариф удалён.");
                }
                catch (PostgresException ex) when (ex.SqlState == PostgresErrorCodes.ForeignKeyViolation)
                {
                    // Only SQLSTATE 23503 (foreign key violation), raised while other rows still
                    // reference this tariff, reaches here; other database errors fall to the
                    // general catch below.
                    MessageBox.Show("Нельзя удалить тариф, так как он используется в договорах.");
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Ошибка удаления: " + ex.Message);
                }
            }
        }

        private void BtnExport_Click(object sender, EventArgs e)
        {
            if (!AuthHelper.CheckPermission("manager")) return;

            try
            {
                using (NpgsqlConnection conn = DBConnection.GetConnection())
                {
                    // Aliases give the export the same column titles as the grid headers; the
                    // query runs again instead of reusing tariffsTable.
                    string query = "SELECT tariff_id as \"ID\", name as \"Название\", monthly_price as \"Цена, руб\", speed_mbit as \"Скорость, Мбит/с\" FROM tariffs ORDER BY tariff_id";

                    using (NpgsqlCommand cmd = new NpgsqlCommand(query, conn))
                    {
                        DataTable dt = new DataTable();
                        using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(cmd))
                        {
                            da.Fill(dt);
                        }

                        // Logged before ExportToCsv is called, so the entry exists even if writing
                        // the file fails.
                        AuthHelper.LogAction("Экспорт тарифов в CSV", "tariffs", 0);
                        // The timestamp has one-second resolution, so two exports within the same
                        // second get the same file name.
                        CsvExporter.ExportToCsv(dt, $"Тарифы_{DateTime.Now:yyyyMMdd_HHmmss}.csv");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ошибка экспорта: " + ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so here only the base disposal does
            // work.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panel fills the control and holds the title, buttons and grid at fixed positions.
        /// The grid is read-only and user row adding and deleting are off, so data changes only
        /// through the buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel = new Guna2Panel();
            this.lblTitle = new Guna2HtmlLabel();
            this.btnAdd = new Guna2Button();
            this.btnEdit = new Guna2Button();
            this.btnDelete = new Guna2Button();
            this.btnExport = new Guna2Button();
            this.dgvTariffs = new Guna2DataGridView();
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTariffs)).BeginInit();
            this.SuspendLayout();

            // panel
            this.panel.BackColor = Color.FromArgb(30, 30, 30);
            this.panel.Controls.Add(this.lblTitle);
            this.panel.Controls.Add(this.btnAdd);
            this.panel.Controls.Add(this.btnEdit);
            this.panel.Controls.Add(this.btnDelete);
            this.panel.Controls.Add(this.btnExport);
            this.panel.Controls.Add(this.dgvTariffs);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Padding = new System.Windows.Forms.Padding(30);
            this.panel.Size = new System.Drawing.Size(1150, 850);
            this.panel.TabIndex = 0;

            // lblTitle
            this.lblTitle.BackColor = Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Segoe UI", 20F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = Color.White;
            this.lblTitle.Location = new System.Drawing.Point(30, 20);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(250, 38);
            this.lblTitle.Text = "Управление тарифами";

            // btnAdd
            this.btnAdd.BorderRadius = 8;
            this.btnAdd.FillColor = Color.FromArgb(230, 92, 0);
            this.btnAdd.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.btnAdd.ForeColor = Color.White;
            this.btnAdd.Location = new System.Drawing.Point(30, 80);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(120, 45);
            this.btnAdd.Text = "Добавить";

            // btnEdit
            this.btnEdit.BorderRadius = 8;
            this.btnEdit.FillColor = Color.FromArgb(230, 92, 0);
            this.btnEdit.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.btnEdit.ForeColor = Color.White;
            this.btnEdit.Location = new System.Drawing.Point(165, 80);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(120, 45);
            this.btnEdit.Text = "Изменить";

            // btnDelete
            this.btnDelete.BorderRadius = 8;
            this.btnDelete.FillColor = Color.FromArgb(230, 92, 0);
            this.btnDelete.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.btnDelete.ForeColor = Color.White;
            this.btnDelete.Location = new System.Drawing.Point(300, 80);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(120, 45);
            this.btnDelete.Text = "Удалить";

            // btnExport
            this.btnExport.BorderRadius = 8;
            this.btnExport.FillColor = Color.FromArgb(0, 120, 215);
            this.btnExport.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.btnExport.ForeColor = Color.White;
            this.btnExport.Location = new System.Drawing.Point(435, 80);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(140, 45);
            this.btnExport.Text = "Экспорт Excel";

            // dgvTariffs
            this.dgvTariffs.AllowUserToAddRows = false;
            this.dgvTariffs.AllowUserToDeleteRows = false;
            this.dgvTariffs.BackgroundColor = Color.FromArgb(40, 40, 40);
            this.dgvTariffs.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvTariffs.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgvTariffs.ColumnHeadersHeight = 50;
            this.dgvTariffs.GridColor = Color.FromArgb(60, 60, 60);
            this.dgvTariffs.Location = new System.Drawing.Point(30, 150);
            this.dgvTariffs.Name = "dgvTariffs";
            this.dgvTariffs.RowHeadersVisible = false;
            this.dgvTariffs.RowTemplate.Height = 40;
            this.dgvTariffs.Size = new System.Drawing.Size(1090, 660);
            this.dgvTariffs.AutoGenerateColumns = true;
            this.dgvTariffs.ReadOnly = true;

            // UserControl
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(30, 30, 30);
            this.Controls.Add(this.panel);
            this.Name = "TariffsForm";
            this.Size = new System.Drawing.Size(1150, 850);

            this.panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTariffs)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
