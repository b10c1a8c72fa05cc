/*
 * Code-behind for the AnimatedStar user control; its constructor only loads the markup through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace BridgeTool.PL.Animations
{
    public partial class AnimatedStar : UserControl
    {
        public AnimatedStar()
        {
            InitializeComponent();
        }
    }
}
