using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelvoNia
{
    /// <summary>
    /// Asks the name of a new texting category.
    /// </summary>
    public class TextingAddCategory : Form
    {
        private readonly TextBox textCategory = new TextBox();

        public TextingAddCategory()
        {
            Text = "Category";
            ClientSize = new Size(260, 80);
            textCategory.SetBounds(10, 10, 240, 22);
            Controls.Add(textCategory);
            DialogButtons.Add(this, 45);
        }

        public string Category
        {
            get { return textCategory.Text; }
        }
    }
}
