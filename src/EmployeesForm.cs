/*
 * A user control that shows the PostgreSQL employees table in a read-only, dark-themed grid. The
 * constructor builds the controls and styles the grid. Hooking the Load event loads the data once,
 * and RefreshData lets a host reload it later. Both go through LoadEmployees, which runs the
 * query, binds a fresh DataTable and only then renames the column headers.
 */
using Npgsql;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Guna.UI2.WinForms;

namespace ProviderApp
{
    public class EmployeesForm : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Guna2Panel panel;
        private Guna2HtmlLabel lblTitle;
        private Guna2DataGridView dgvEmployees;

        public EmployeesForm()
        {
            InitializeComponent();
            // The first query runs when the control loads, not in the constructor, so creating the
            // control opens no database connection.
            this.Load += new EventHandler(EmployeesForm_Load);

            // These header colors only appear because EnableHeadersVisualStyles is turned off
            // below; with visual styles on, WinForms paints headers in the system theme and
            // ignores them.
            dgvEmployees.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(230, 92, 0);
            dgvEmployees.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            dgvEmployees.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 11, FontStyle.Bold);
            dgvEmployees.DefaultCellStyle.BackColor = Color.FromArgb(40, 40, 40);
            dgvEmployees.DefaultCellStyle.ForeColor = Color.White;
            dgvEmployees.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(45, 45, 45);
            dgvEmployees.EnableHeadersVisualStyles = false;
        }

        private void EmployeesForm_Load(object sender, EventArgs e)
        {
            LoadEmployees();
        }

        public void RefreshData()
        {
            LoadEmployees();
        }

        private void LoadEmployees()
        {
            try
            {
                using (NpgsqlConnection conn = DBConnection.GetConnection())
                {
                    string query = "SELECT employee_id, last_name, first_name FROM employees ORDER BY employee_id";
                    using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(query, conn))
                    {
                        DataTable dt = new DataTable();
                        da.Fill(dt);
                        // Each call binds a new table rather than filling the old one, so repeated
                        // refreshes replace the rows instead of adding to them.
                        dgvEmployees.DataSource = dt;
                    }

                    // Renaming has to come after binding, because the columns are generated from
                    // the DataTable's column names. A name missing from the query gives a null
                    // column here, and the exception is caught below.
                    dgvEmployees.Columns["employee_id"].HeaderText = "ID";
                    dgvEmployees.Columns["last_name"].HeaderText = "Фамилия";
                    dgvEmployees.Columns["first_name"].HeaderText = "Имя";
                }
            }
            catch (Exception ex)
            {
                // Any failure (connection, query or a missing column) ends in this message. If
                // Fill throws, DataSource is never reassigned and the grid keeps its previous
                // rows.
                MessageBox.Show("Ошибка загрузки сотрудников: " + ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel = new Guna2Panel();
            this.lblTitle = new Guna2HtmlLabel();
            this.dgvEmployees = new Guna2DataGridView();
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEmployees)).BeginInit();
            this.SuspendLayout();

            // panel
            this.panel.BackColor = Color.FromArgb(30, 30, 30);
            this.panel.Controls.Add(this.lblTitle);
            this.panel.Controls.Add(this.dgvEmployees);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Padding = new System.Windows.Forms.Padding(30);

            // lblTitle
            this.lblTitle.BackColor = Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Segoe UI", 20F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = Color.White;
            this.lblTitle.Location = new System.Drawing.Point(30, 20);
            this.lblTitle.Text = "Сотрудники";

            // dgvEmployees
            this.dgvEmployees.AllowUserToAddRows = false;
            this.dgvEmployees.AllowUserToDeleteRows = false;
            this.dgvEmployees.BackgroundColor = Color.FromArgb(40, 40, 40);
            this.dgvEmployees.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvEmployees.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgvEmployees.ColumnHeadersHeight = 50;
            this.dgvEmployees.GridColor = Color.FromArgb(60, 60, 60);
            this.dgvEmployees.Location = new System.Drawing.Point(30, 80);
            this.dgvEmployees.Name = "dgvEmployees";
            this.dgvEmployees.RowHeadersVisible = false;
            this.dgvEmployees.RowTemplate.Height = 40;
            this.dgvEmployees.Size = new System.Drawing.Size(1090, 730);
            this.dgvEmployees.ReadOnly = true;

            // UserControl
            this.BackColor = Color.FromArgb(30, 30, 30);
            this.Controls.Add(this.panel);
            this.Name = "EmployeesForm";
            this.Size = new System.Drawing.Size(1150, 850);

            this.panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvEmployees)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
