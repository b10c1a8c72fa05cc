using System.Windows;

namespace BridgeTool.PL
{
    public partial class App : Application
    {
    }
}
