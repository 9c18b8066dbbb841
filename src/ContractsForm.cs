/*
 * A user control that lists contracts signed within a chosen date range, with buttons to add,
 * edit, delete and export them. LoadContracts reads the two date pickers, queries
 * provider_schema.active_contracts with a per-contract payment total, and binds the result to
 * dgvResult. The load, show, add, edit and delete paths all end in LoadContracts, so the grid is
 * rebuilt from the database after each change. Export runs the same filter again and writes its
 * own result to CSV. Button visibility and each handler's permission check both go through
 * AuthHelper.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Guna.UI2.WinForms;
using Guna.UI2.WinForms.Suite;
using Npgsql;

namespace ProviderApp
{
    public class ContractsForm : UserControl
    {
        /// <summary>
        /// Holds the most recent query result and serves as the grid's DataSource. Each successful
        /// load replaces it with a new table.
        /// </summary>
        private DataTable contractsTable;
        private Guna2Panel panel;
        private Guna2HtmlLabel lblTitle;
        private Guna2Button btnAdd;
        private Guna2Button btnEdit;
        private Guna2Button btnDelete;
        private Guna2Button btnExecute;
        private Guna2Button btnExport;
        private Guna2DataGridView dgvResult;
        private Guna2DateTimePicker dtpFrom;
        private Guna2DateTimePicker dtpTo;
        private Guna2HtmlLabel lblFrom;
        private Guna2HtmlLabel lblTo;
        /// <summary>
        /// InitializeComponent never assigns this, so the null check in Dispose skips it unless
        /// other code sets it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first because the handlers below attach to controls it
        /// creates. StyleDataGridView runs after it, so its colours replace those the initializer
        /// set.
        /// </summary>
        public ContractsForm()
        {
            InitializeComponent();
            this.Load += ContractsForm_Load;
            btnExecute.Click += BtnExecute_Click;
            btnAdd.Click += BtnAdd_Click;
            btnEdit.Click += BtnEdit_Click;
            btnDelete.Click += BtnDelete_Click;
            btnExport.Click += BtnExport_Click;
            StyleDataGridView();
        }

        /// <summary>
        /// EnableHeadersVisualStyles is set to false so the header BackColor actually shows. With
        /// visual styles on, WinForms draws headers in the system theme instead.
        /// </summary>
        private void StyleDataGridView()
        {
            dgvResult.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(230, 92, 0);
            dgvResult.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            dgvResult.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 11, FontStyle.Bold);
            dgvResult.DefaultCellStyle.BackColor = Color.FromArgb(40, 40, 40);
            dgvResult.DefaultCellStyle.ForeColor = Color.White;
            dgvResult.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(45, 45, 45);
            dgvResult.EnableHeadersVisualStyles = false;
        }

        /// <summary>
        /// The pickers get their range before LoadContracts because the query reads them. Add, edit
        /// and export show for managers, and delete shows only for admins.
        /// </summary>
        private void ContractsForm_Load(object sender, EventArgs e)
        {
            dtpFrom.Value = new DateTime(2024, 1, 1);
            dtpTo.Value = new DateTime(2024, 12, 31);
            LoadContracts();

            // Hiding a button does not block its action on its own. Each click handler checks the
            // permission again through AuthHelper.CheckPermission.
            btnAdd.Visible = AuthHelper.CurrentUser.IsManager;
            btnEdit.Visible = AuthHelper.CurrentUser.IsManager;
            btnDelete.Visible = AuthHelper.CurrentUser.IsAdmin;
            btnExport.Visible = AuthHelper.CurrentUser.IsManager;
        }

        /// <summary>
        /// Lets callers outside the control reload the grid with the current picker range.
        /// </summary>
        public void RefreshData()
        {
            LoadContracts();
        }

        private void BtnExecute_Click(object sender, EventArgs e) => LoadContracts();

        /// <summary>
        /// If anything fails, the only result is a message box. contractsTable and the grid keep
        /// their previous contents, because both are assigned only after Fill succeeds.
        /// </summary>
        private void LoadContracts()
        {
            try
            {
                using (NpgsqlConnection conn = DBConnection.GetConnection())
                {
                    DateTime dateFrom = dtpFrom.Value.Date;
                    // This widens the end date to the whole day. A picked value of day D at 16:48
                    // becomes D 00:00, then D+1 00:00, then D 23:59:59, so BETWEEN includes
                    // contracts signed any time on D.
                    DateTime dateTo = dtpTo.Value.Date.AddDays(1).AddSeconds(-1);
                    // The correlated subquery sums payments for each contract. COALESCE turns the
                    // NULL sum of a contract with no payments into 0, and rows are ordered newest
                    // first.
                    string query = @"
                        SELECT 
                            c.contract_id,
                            c.client_name,
                            c.tariff_name,
                            c.monthly_price,
                            c.employee_name,
                            c.sign_date,
                            c.status,
                            COALESCE((
                                SELECT SUM(p.amount) 
                                FROM provider_schema.payments p 
                                WHERE p.contract_id = c.contract_id
                            ), 0) AS total_paid
                        FROM provider_schema.active_contracts c
                        WHERE c.sign_date BETWEEN @date_from AND @date_to
                        ORDER BY c.sign_date DESC";

                    using (NpgsqlCommand cmd = new NpgsqlCommand(query, conn))
                    {
                        // The picker values are sent as parameters, not spliced into the SQL text.
                        cmd.Parameters.AddWithValue("@date_from", dateFrom);
                        cmd.Parameters.AddWithValue("@date_to", dateTo);
                        DataTable dt = new DataTable();
                        using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(cmd))
                            adapter.Fill(dt);
                        // Binding creates grid columns named after the SQL column names. The
                        // checks below rename only the columns that exist, so a missing column is
                        // skipped instead of throwing.
                        contractsTable = dt;
                        dgvResult.DataSource = contractsTable;

                        if (dgvResult.Columns["contract_id"] != null)
                            dgvResult.Columns["contract_id"].HeaderText = "ID";
                        if (dgvResult.Columns["client_name"] != null)
                            dgvResult.Columns["client_name"].HeaderText = "Клиент";
                        if (dgvResult.Columns["tariff_name"] != null)
                            dgvResult.Columns["tariff_name"].HeaderText = "Тариф";
                        if (dgvResult.Columns["monthly_price"] != null)
                            dgvResult.Columns["monthly_price"].HeaderText = "Цена, руб";
                        if (dgvResult.Columns["employee_name"] != null)
                            dgvResult.Columns["employee_name"].HeaderText = "Сотрудник";
                        if (dgvResult.Columns["sign_date"] != null)
                            dgvResult.Columns["sign_date"].HeaderText = "Дата";
                        if (dgvResult.Columns["status"] != null)
                            dgvResult.Columns["status"].HeaderText = "Статус";
                        if (dgvResult.Columns["total_paid"] != null)
                            dgvResult.Columns["total_paid"].HeaderText = "Оплачено, руб";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ошибка загрузки: " + ex.Message);
            }
        }

        /// <summary>
        /// Logs an attempt with record id 0 before the dialog opens. A second entry is logged and
        /// the grid reloaded only if the dialog returns OK.
        /// </summary>
        private void BtnAdd_Click(object sender, EventArgs e)
        {
            if (!AuthHelper.CheckPermission("manager")) return;
            AuthHelper.LogAction("Попытка добавления договора", "contracts", 0);

            using (AddEditContractForm form = new AddEditContractForm(null)) // для добавления id не передаём
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    AuthHelper.LogAction("Договор добавлен", "contracts", 0);
                    LoadContracts();
                }
            }
        }

        private void BtnEdit_Click(object sender, EventArgs e)
        {
            if (!AuthHelper.CheckPermission("manager")) return;
            if (dgvResult.CurrentRow == null)
            {
                MessageBox.Show("Выберите договор.");
                return;
            }
            // Takes the id from the current row's contract_id cell. This relies on LoadContracts
            // having bound a column with that name.
            int contractId = Convert.ToInt32(dgvResult.CurrentRow.Cells["contract_id"].Value);
            AuthHelper.LogAction($"Попытка редактирования договора ID={contractId}", "contracts", contractId);

            using (AddEditContractForm form = new AddEditContractForm(contractId)) // для редактирования передаём id
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    AuthHelper.LogAction($"Договор ID={contractId} отредактирован", "contracts", contractId);
                    LoadContracts();
                }
            }
        }
        /// <summary>
        /// Admins only. The DELETE targets provider_schema.contracts, while the list reads
        /// active_contracts, so the row disappears from the grid only through the reload that
        /// follows.
        /// </summary>
        private void BtnDelete_Click(object sender, EventArgs e)
        {
            if (!AuthHelper.CheckPermission("admin")) return;
            if (dgvResult.CurrentRow == null)
            {
                MessageBox.Show("Выберите договор.");
                return;
            }

            if (MessageBox.Show("Удалить договор?", "Подтверждение", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // The id is read only after the user confirms. Cancelling therefore touches
                // nothing.
                int contractId = Convert.ToInt32(dgvResult.CurrentRow.Cells["contract_id"].Value);
                try
                {
                    using (NpgsqlConnection conn = DBConnection.GetConnection())
                    {
                        string query = "DELETE FROM provider_schema.contracts WHERE contract_id = @id";
                        using (NpgsqlCommand cmd = new NpgsqlCommand(query, conn))
                        {
                            cmd.Parameters.AddWithValue("@id", contractId);
                            cmd.ExecuteNonQuery();
                        }
                    }
                    // Logging, reloading and the success message run only if ExecuteNonQuery
                    // returned without throwing. A failure skips all three and shows the error
                    // instead.
                    AuthHelper.LogAction($"Договор ID={contractId} удалён", "contracts", contractId);
                    LoadContracts();
                    MessageBox.Show("Договор удалён.");
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Ошибка удаления: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Runs the query again instead of reusing contractsTable. The Russian aliases become the
        /// CSV column headers, and the rows follow the current picker range, not what the grid last
        /// showed.
        /// </summary>
        private void BtnExport_Click(object sender, EventArgs e)
        {
            if (!AuthHelper.CheckPermission("manager")) return;
            try
            {
                using (NpgsqlConnection conn = DBConnection.GetConnection())
                {
                    DateTime dateFrom = dtpFrom.Value.Date;
                    DateTime dateTo = dtpTo.Value.Date.AddDays(1).AddSeconds(-1);
                    string query = @"
                        SELECT 
                            c.contract_id as ""ID договора"",
                            c.client_name as ""Клиент"",
                            c.tariff_name as ""Тариф"",
                            c.monthly_price as ""Цена, руб"",
                            c.employee_name as ""Сотрудник"",
                            c.sign_date as ""Дата подписания"",
                            c.status as ""Статус"",
                            COALESCE((SELECT SUM(p.amount) FROM provider_schema.payments p WHERE p.contract_id = c.contract_id), 0) as ""Оплачено, руб""
                        FROM provider_schema.active_contracts c
                        WHERE c.sign_date BETWEEN @date_from AND @date_to
                        ORDER BY c.sign_date DESC";

                    using (NpgsqlCommand cmd = new NpgsqlCommand(query, conn))
                    {
                        cmd.Parameters.AddWithValue("@date_from", dateFrom);
                        cmd.Parameters.AddWithValue("@date_to", dateTo);
                        DataTable dt = new DataTable();
                        using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(cmd))
                            adapter.Fill(dt);
                        AuthHelper.LogAction("Экспорт договоров в CSV", "contracts", 0);
                        // The timestamp pattern yyyyMMdd_HHmmss makes a new file name each second.
                        // For example, an export at 14:05:09 ends in _140509.csv.
                        CsvExporter.ExportToCsv(dt, $"Договоры_{DateTime.Now:yyyyMMdd_HHmmss}.csv");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ошибка экспорта: " + ex.Message);
            }
        }

        /// <summary>
        /// Disposes components when present, then lets the base class dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control inside a single panel docked to fill the control. The grid is
        /// read-only and blocks adding or deleting rows. The picker values set here are replaced in
        /// ContractsForm_Load before any query runs.
        /// </summary>
        private void InitializeComponent()
        {
            CustomizableEdges customizableEdges1 = new CustomizableEdges();
            CustomizableEdges customizableEdges2 = new CustomizableEdges();
            CustomizableEdges customizableEdges3 = new CustomizableEdges();
            CustomizableEdges customizableEdges4 = new CustomizableEdges();
            CustomizableEdges customizableEdges5 = new CustomizableEdges();
            CustomizableEdges customizableEdges6 = new CustomizableEdges();
            CustomizableEdges customizableEdges7 = new CustomizableEdges();
            CustomizableEdges customizableEdges8 = new CustomizableEdges();
            CustomizableEdges customizableEdges9 = new CustomizableEdges();
            CustomizableEdges customizableEdges10 = new CustomizableEdges();
            CustomizableEdges customizableEdges11 = new CustomizableEdges();
            CustomizableEdges customizableEdges12 = new CustomizableEdges();
            CustomizableEdges customizableEdges13 = new CustomizableEdges();
            CustomizableEdges customizableEdges14 = new CustomizableEdges();
            CustomizableEdges customizableEdges15 = new CustomizableEdges();
            CustomizableEdges customizableEdges16 = new CustomizableEdges();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            panel = new Guna2Panel();
            lblTitle = new Guna2HtmlLabel();
            lblFrom = new Guna2HtmlLabel();
            dtpFrom = new Guna2DateTimePicker();
            lblTo = new Guna2HtmlLabel();
            dtpTo = new Guna2DateTimePicker();
            btnExecute = new Guna2Button();
            btnAdd = new Guna2Button();
            btnEdit = new Guna2Button();
            btnDelete = new Guna2Button();
            btnExport = new Guna2Button();
            dgvResult = new Guna2DataGridView();
            panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvResult).BeginInit();
            SuspendLayout();
            // 
            // panel
            // 
            panel.BackColor = Color.FromArgb(30, 30, 30);
            panel.Controls.Add(lblTitle);
            panel.Controls.Add(lblFrom);
            panel.Controls.Add(dtpFrom);
            panel.Controls.Add(lblTo);
            panel.Controls.Add(dtpTo);
            panel.Controls.Add(btnExecute);
            panel.Controls.Add(btnAdd);
            panel.Controls.Add(btnEdit);
            panel.Controls.Add(btnDelete);
            panel.Controls.Add(btnExport);
            panel.Controls.Add(dgvResult);
            panel.CustomizableEdges = customizableEdges1;
            panel.Dock = DockStyle.Fill;
            panel.Location = new Point(0, 0);
            panel.Name = "panel";
            panel.Padding = new Padding(26, 28, 26, 28);
            panel.ShadowDecoration.CustomizableEdges = customizableEdges2;
            panel.Size = new Size(1006, 797);
            panel.TabIndex = 0;
            // 
            // lblTitle
            // 
            lblTitle.BackColor = Color.Transparent;
            lblTitle.Font = new Font("Segoe UI", 20F, FontStyle.Bold);
            lblTitle.ForeColor = Color.White;
            lblTitle.Location = new Point(26, 19);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(337, 39);
            lblTitle.TabIndex = 0;
            lblTitle.Text = "Управление договорами";
            // 
            // lblFrom
            // 
            lblFrom.BackColor = Color.Transparent;
            lblFrom.Font = new Font("Segoe UI", 10F);
            lblFrom.ForeColor = Color.White;
            lblFrom.Location = new Point(26, 84);
            lblFrom.Name = "lblFrom";
            lblFrom.Size = new Size(46, 19);
            lblFrom.TabIndex = 1;
            lblFrom.Text = "С даты:";
            // 
            // dtpFrom
            // 
            dtpFrom.BorderRadius = 6;
            dtpFrom.Checked = true;
            dtpFrom.CustomizableEdges = customizableEdges3;
            dtpFrom.FillColor = Color.FromArgb(45, 45, 45);
            dtpFrom.Font = new Font("Segoe UI", 10F);
            dtpFrom.ForeColor = Color.White;
            dtpFrom.Format = DateTimePickerFormat.Short;
            dtpFrom.Location = new Point(79, 80);
            dtpFrom.MaxDate = new DateTime(9998, 12, 31, 0, 0, 0, 0);
            dtpFrom.MinDate = new DateTime(1753, 1, 1, 0, 0, 0, 0);
            dtpFrom.Name = "dtpFrom";
            dtpFrom.ShadowDecoration.CustomizableEdges = customizableEdges4;
            dtpFrom.Size = new Size(135, 28);
            dtpFrom.TabIndex = 2;
            dtpFrom.Value = new DateTime(2026, 5, 25, 16, 48, 30, 278);
            // 
            // lblTo
            // 
            lblTo.BackColor = Color.Transparent;
            lblTo.Font = new Font("Segoe UI", 10F);
            lblTo.ForeColor = Color.White;
            lblTo.Location = new Point(220, 84);
            lblTo.Name = "lblTo";
            lblTo.Size = new Size(23, 19);
            lblTo.TabIndex = 3;
            lblTo.Text = "По:";
            // 
            // dtpTo
            // 
            dtpTo.BorderRadius = 6;
            dtpTo.Checked = true;
            dtpTo.CustomizableEdges = customizableEdges5;
            dtpTo.FillColor = Color.FromArgb(45, 45, 45);
            dtpTo.Font = new Font("Segoe UI", 10F);
            dtpTo.ForeColor = Color.White;
            dtpTo.Format = DateTimePickerFormat.Short;
            dtpTo.Location = new Point(249, 80);
            dtpTo.MaxDate = new DateTime(9998, 12, 31, 0, 0, 0, 0);
            dtpTo.MinDate = new DateTime(1753, 1, 1, 0, 0, 0, 0);
            dtpTo.Name = "dtpTo";
            dtpTo.ShadowDecoration.CustomizableEdges = customizableEdges6;
            dtpTo.Size = new Size(131, 28);
            dtpTo.TabIndex = 4;
            dtpTo.Value = new DateTime(2026, 5, 25, 16, 48, 30, 316);
            // 
            // btnExecute
            // 
            btnExecute.BorderRadius = 8;
            btnExecute.CustomizableEdges = customizableEdges7;
            btnExecute.FillColor = Color.Green;
            btnExecute.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            btnExecute.ForeColor = Color.White;
            btnExecute.Location = new Point(395, 70);
            btnExecute.Name = "btnExecute";
            btnExecute.ShadowDecoration.CustomizableEdges = customizableEdges8;
            btnExecute.Size = new Size(117, 38);
            btnExecute.TabIndex = 5;
            btnExecute.Text = "Показать";
            // 
            // btnAdd
            // 
            btnAdd.BorderRadius = 8;
            btnAdd.CustomizableEdges = customizableEdges9;
            btnAdd.FillColor = Color.FromArgb(230, 92, 0);
            btnAdd.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
            btnAdd.ForeColor = Color.White;
            btnAdd.Location = new Point(26, 131);
            btnAdd.Name = "btnAdd";
            btnAdd.ShadowDecoration.CustomizableEdges = customizableEdges10;
            btnAdd.Size = new Size(105, 42);
            btnAdd.TabIndex = 6;
            btnAdd.Text = "Добавить";
            // 
            // btnEdit
            // 
            btnEdit.BorderRadius = 8;
            btnEdit.CustomizableEdges = customizableEdges11;
            btnEdit.FillColor = Color.FromArgb(230, 92, 0);
            btnEdit.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
            btnEdit.ForeColor = Color.White;
            btnEdit.Location = new Point(144, 131);
            btnEdit.Name = "btnEdit";
            btnEdit.ShadowDecoration.CustomizableEdges = customizableEdges12;
            btnEdit.Size = new Size(105, 42);
            btnEdit.TabIndex = 7;
            btnEdit.Text = "Изменить";
            // 
            // btnDelete
            // 
            btnDelete.BorderRadius = 8;
            btnDelete.CustomizableEdges = customizableEdges13;
            btnDelete.FillColor = Color.FromArgb(230, 92, 0);
            btnDelete.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
            btnDelete.ForeColor = Color.White;
            btnDelete.Location = new Point(262, 131);
            btnDelete.Name = "btnDelete";
            btnDelete.ShadowDecoration.CustomizableEdges = customizableEdges14;
            btnDelete.Size = new Size(105, 42);
            btnDelete.TabIndex = 8;
            btnDelete.Text = "Удалить";
            // 
            // btnExport
            // 
            btnExport.BorderRadius = 8;
            btnExport.CustomizableEdges = customizableEdges15;
            btnExport.FillColor = Color.FromArgb(0, 120, 215);
            btnExport.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
            btnExport.ForeColor = Color.White;
            btnExport.Location = new Point(381, 131);
            btnExport.Name = "btnExport";
            btnExport.ShadowDecoration.CustomizableEdges = customizableEdges16;
            btnExport.Size = new Size(143, 42);
            btnExport.TabIndex = 9;
            btnExport.Text = "Экспорт Excel";
            // 
            // dgvResult
            // 
            dgvResult.AllowUserToAddRows = false;
            dgvResult.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = Color.White;
            dgvResult.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dgvResult.BackgroundColor = Color.FromArgb(40, 40, 40);
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(100, 88, 255);
            dataGridViewCellStyle2.Font = new Font("Segoe UI", 9F);
            dataGridViewCellStyle2.ForeColor = Color.White;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            dgvResult.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dgvResult.ColumnHeadersHeight = 50;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.White;
            dataGridViewCellStyle3.Font = new Font("Segoe UI", 9F);
            dataGridViewCellStyle3.ForeColor = Color.FromArgb(71, 69, 94);
            dataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(231, 229, 255);
            dataGridViewCellStyle3.SelectionForeColor = Color.FromArgb(71, 69, 94);
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            dgvResult.DefaultCellStyle = dataGridViewCellStyle3;
            dgvResult.GridColor = Color.FromArgb(60, 60, 60);
            dgvResult.Location = new Point(26, 197);
            dgvResult.Name = "dgvResult";
            dgvResult.ReadOnly = true;
            dgvResult.RowHeadersVisible = false;
            dgvResult.RowTemplate.Height = 40;
            dgvResult.Size = new Size(954, 562);
            dgvResult.TabIndex = 10;
            dgvResult.ThemeStyle.AlternatingRowsStyle.BackColor = Color.White;
            dgvResult.ThemeStyle.AlternatingRowsStyle.Font = null;
            dgvResult.ThemeStyle.AlternatingRowsStyle.ForeColor = Color.Empty;
            dgvResult.ThemeStyle.AlternatingRowsStyle.SelectionBackColor = Color.Empty;
            dgvResult.ThemeStyle.AlternatingRowsStyle.SelectionForeColor = Color.Empty;
            dgvResult.ThemeStyle.BackColor = Color.FromArgb(40, 40, 40);
            dgvResult.ThemeStyle.GridColor = Color.FromArgb(60, 60, 60);
            dgvResult.ThemeStyle.HeaderStyle.BackColor = Color.FromArgb(100, 88, 255);
            dgvResult.ThemeStyle.HeaderStyle.BorderStyle = DataGridViewHeaderBorderStyle.None;
            dgvResult.ThemeStyle.HeaderStyle.Font = new Font("Segoe UI", 9F);
            dgvResult.ThemeStyle.HeaderStyle.ForeColor = Color.White;
            dgvResult.ThemeStyle.HeaderStyle.HeaightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvResult.ThemeStyle.HeaderStyle.Height = 50;
            dgvResult.ThemeStyle.ReadOnly = true;
            dgvResult.ThemeStyle.RowsStyle.BackColor = Color.White;
            dgvResult.ThemeStyle.RowsStyle.BorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            dgvResult.ThemeStyle.RowsStyle.Font = new Font("Segoe UI", 9F);
            dgvResult.ThemeStyle.RowsStyle.ForeColor = Color.FromArgb(71, 69, 94);
            dgvResult.ThemeStyle.RowsStyle.Height = 40;
            dgvResult.ThemeStyle.RowsStyle.SelectionBackColor = Color.FromArgb(231, 229, 255);
            dgvResult.ThemeStyle.RowsStyle.SelectionForeColor = Color.FromArgb(71, 69, 94);
            // 
            // ContractsForm
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(30, 30, 30);
            Controls.Add(panel);
            Name = "ContractsForm";
            Size = new Size(1006, 797);
            panel.ResumeLayout(false);
            panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvResult).EndInit();
            ResumeLayout(false);
        }
    }
}
