// Stand-in for the 2008 WPF ribbon preview (RibbonControlsLibrary.dll, namespace
// Microsoft.Windows.Controls.Ribbon), which no registry serves and whose RibbonCommand the ribbon
// built into .NET 4.5 lacks. A plain stand-in with only the members the tool uses, built on WPF's own
// controls, so that the tool's XAML and code stay as written: the ribbon is a tab control, a tab hosts
// its groups side by side, and a button or menu item runs its RibbonCommand's handlers.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;

namespace Microsoft.Windows.Controls.Ribbon
{
    public interface IRibbonControl { }

    /// <summary>A routed command whose Executed and CanExecute handlers run wherever it is bound.</summary>
    public class RibbonCommand : RoutedUICommand
    {
        public string LabelTitle { get; set; }
        public new event CanExecuteRoutedEventHandler CanExecute;
        public event ExecutedRoutedEventHandler Executed;

        /// <summary>Lets the control that carries the command run this command's handlers.</summary>
        internal static void Bind(UIElement control, object command)
        {
            RibbonCommand cmd = command as RibbonCommand;
            if (cmd != null)
                control.CommandBindings.Add(new CommandBinding(cmd,
                    (s, e) => { if (cmd.Executed != null) cmd.Executed(s, e); },
                    (s, e) => { if (cmd.CanExecute != null) cmd.CanExecute(s, e); else e.CanExecute = true; }));
        }

        internal static string Label(object command)
        {
            RibbonCommand cmd = command as RibbonCommand;
            return cmd == null ? null : cmd.LabelTitle;
        }
    }

    public class RibbonWindow : Window { }

    [ContentProperty("Tabs")]
    public class Ribbon : TabControl
    {
        private string title;

        public ItemCollection Tabs { get { return Items; } }
        public bool IsMinimized { get; set; }
        public RibbonApplicationMenu ApplicationMenu { get; set; }

        /// <summary>Shown as the title of the window that holds the ribbon.</summary>
        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                Window w = Window.GetWindow(this);
                if (w != null) w.Title = value;
            }
        }
    }

    [ContentProperty("Groups")]
    public class RibbonTab : TabItem
    {
        private readonly ItemsControl groups = new ItemsControl();

        public RibbonTab()
        {
            FrameworkElementFactory panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            groups.ItemsPanel = new ItemsPanelTemplate(panel);
            Content = groups;
        }

        public string Label { get { return Header as string; } set { Header = value; } }
        public ItemCollection Groups { get { return groups.Items; } }
    }

    [ContentProperty("Controls")]
    public class RibbonGroup : HeaderedItemsControl
    {
        public RibbonGroup()
        {
            ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(WrapPanel)));
        }

        private object command;
        public object Command { get { return command; } set { command = value; Header = RibbonCommand.Label(value); } }
        public ItemCollection Controls { get { return Items; } }
    }

    public class RibbonToggleButton : ToggleButton, IRibbonControl
    {
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == CommandProperty)
            {
                RibbonCommand.Bind(this, e.NewValue);
                Content = RibbonCommand.Label(e.NewValue);
            }
        }
    }

    public class RibbonApplicationMenuItem : MenuItem, IRibbonControl
    {
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == CommandProperty)
            {
                RibbonCommand.Bind(this, e.NewValue);
                Header = RibbonCommand.Label(e.NewValue);
            }
        }
    }

    public class RibbonApplicationMenu : RibbonApplicationMenuItem
    {
        public object RecentItemList { get; set; }
    }

    public class MostRecentFileSelectedEventArgs : EventArgs
    {
        public MostRecentFileSelectedEventArgs(object selectedItem) { SelectedItem = selectedItem; }
        public object SelectedItem { get; private set; }
    }

    public delegate void MostRecentFileSelectedEventHandler(object sender, MostRecentFileSelectedEventArgs e);

    /// <summary>The recent-files list: choosing an entry raises MostRecentFileSelected.</summary>
    public class RibbonHighlightingList : ListBox
    {
        public event MostRecentFileSelectedEventHandler MostRecentFileSelected;

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            if (SelectedItem != null && MostRecentFileSelected != null)
                MostRecentFileSelected(this, new MostRecentFileSelectedEventArgs(SelectedItem));
        }
    }
}
