/*
 * Code-behind for the SetStyle user control; it only loads the layout defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using BridgeTool.BO;
using BridgeTool.BAL;

namespace BridgeTool.PL.UserControls
{
    /// <summary>
    /// Interaction logic for SetStyle.xaml
    /// </summary>
    public partial class SetStyle : UserControl
    {
        public SetStyle()
        {
            InitializeComponent();
        }

    }
}
