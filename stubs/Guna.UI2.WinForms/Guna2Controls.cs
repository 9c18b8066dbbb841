// Заглушка библиотеки Guna UI2 (Guna.UI2.WinForms), которой нет ни в одном реестре пакетов.
// Каждый элемент наследует обычный элемент WinForms; здесь только те члены, что вызывает программа.
using System.Drawing;
using System.Windows.Forms;
using Guna.UI2.WinForms.Suite;

namespace Guna.UI2.WinForms.Suite
{
    public class CustomizableEdges
    {
    }
}

namespace Guna.UI2.WinForms
{
    public class ShadowDecoration
    {
        /// <summary>
        /// Real Guna2Panel rounds its corners by BorderRadius; here it is only stored and the panel
        /// stays square.
        /// </summary>
        public CustomizableEdges CustomizableEdges { get; set; } = new CustomizableEdges();
    }

    public class Guna2Panel : Panel
    {
        public int BorderRadius { get; set; }
        public CustomizableEdges CustomizableEdges { get; set; } = new CustomizableEdges();
        public ShadowDecoration ShadowDecoration { get; } = new ShadowDecoration();
    }

    public class Guna2Button : Button
    {
        public Guna2Button()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            HoverState = new ButtonHoverState(this);
        }

        public int BorderRadius { get; set; }
        public CustomizableEdges CustomizableEdges { get; set; } = new CustomizableEdges();
        public ShadowDecoration ShadowDecoration { get; } = new ShadowDecoration();
        public ButtonHoverState HoverState { get; }

        public Color FillColor
        {
            get => BackColor;
            set => BackColor = value;
        }
    }

    public class ButtonHoverState
    {
        private readonly Button button;

        public ButtonHoverState(Button button) => this.button = button;

        public Color FillColor
        {
            get => button.FlatAppearance.MouseOverBackColor;
            set => button.FlatAppearance.MouseOverBackColor = value;
        }
    }

    public class Guna2TextBox : TextBox
    {
        public int BorderRadius { get; set; }
        public Color BorderColor { get; set; }
        /// <summary>
        /// Real Guna2TextBox shows PlaceholderText while the box is empty; this stub only stores it
        /// and never displays it.
        /// </summary>
        public string PlaceholderText { get; set; }

        public Color FillColor
        {
            get => BackColor;
            set => BackColor = value;
        }
    }

    public class Guna2ComboBox : ComboBox
    {
        public int BorderRadius { get; set; }
        public int BorderThickness { get; set; }
        public Color BorderColor { get; set; }

        public Color FillColor
        {
            get => BackColor;
            set => BackColor = value;
        }
    }

    public class Guna2DateTimePicker : DateTimePicker
    {
        public int BorderRadius { get; set; }
        public int BorderThickness { get; set; }
        public Color BorderColor { get; set; }
        public CustomizableEdges CustomizableEdges { get; set; } = new CustomizableEdges();
        public ShadowDecoration ShadowDecoration { get; } = new ShadowDecoration();

        public Color FillColor
        {
            get => BackColor;
            set => BackColor = value;
        }

        // Поле даты закрашивается FillColor и пишется ForeColor, слева от кнопки календаря
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg != 0x000F) // WM_PAINT
                return;
            Rectangle area = new Rectangle(2, 2, Width - Height - 2, Height - 4);
            using (Graphics graphics = CreateGraphics())
            using (SolidBrush brush = new SolidBrush(FillColor))
            {
                graphics.FillRectangle(brush, area);
                TextRenderer.DrawText(graphics, Text, Font, area, ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
        }
    }

    /// <summary>
    /// Real Guna2HtmlLabel renders HTML markup in its Text; this stub is a plain Label that shows
    /// the text as is.
    /// </summary>
    public class Guna2HtmlLabel : Label
    {
        public Guna2HtmlLabel()
        {
            AutoSize = true;
        }
    }

    public class Guna2DataGridView : DataGridView
    {
        /// <summary>
        /// Real Guna2DataGridView applies ThemeStyle settings to the grid; in this stub none of
        /// them affect drawing.
        /// </summary>
        public DataGridViewThemeStyle ThemeStyle { get; } = new DataGridViewThemeStyle();
    }

    public class DataGridViewThemeStyle
    {
        public Color BackColor { get; set; }
        public Color GridColor { get; set; }
        public bool ReadOnly { get; set; }
        public RowsStyle AlternatingRowsStyle { get; } = new RowsStyle();
        public RowsStyle RowsStyle { get; } = new RowsStyle();
        public HeaderStyle HeaderStyle { get; } = new HeaderStyle();
    }

    public class RowsStyle
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Color SelectionBackColor { get; set; }
        public Color SelectionForeColor { get; set; }
        public Font Font { get; set; }
        public int Height { get; set; }
        public DataGridViewCellBorderStyle BorderStyle { get; set; }
    }

    public class HeaderStyle
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public int Height { get; set; }
        public DataGridViewHeaderBorderStyle BorderStyle { get; set; }
        public DataGridViewColumnHeadersHeightSizeMode HeaightSizeMode { get; set; }
    }
}
