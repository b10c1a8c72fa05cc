/*
 * A user control whose constructor only loads its XAML-defined content through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;


namespace BridgeTool.PL.Animations
{
    public partial class Star : UserControl
    {
        public Star( )
        {
            InitializeComponent();
           
        }        
      
    }
}
