/*
 * Declares a Windows Forms window whose constructor only calls InitializeComponent.
 */
using System;
using System.Windows.Forms;

namespace serial_tool
{
    public partial class Form2 : Form
    {
        public Form2()
        {
            InitializeComponent();
        }
    }
}
