// Stand-in for the 2008 WPF Toolkit (WPFToolkit.dll, namespace Microsoft.Windows.Controls), which no
// registry serves. Compile-only: each type hands on to the DataGrid/DatePicker built into WPF 4 by
// deriving from it, under the toolkit's XAML namespace and type names, so that the tool's XAML and
// code stay as written. The three events whose argument types the tool names in the toolkit's
// namespace are raised again with those types; the rest are WPF's own.
using System;
using System.Windows;
using System.Windows.Markup;
using Wpf = System.Windows.Controls;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/wpf/2008/toolkit", "Microsoft.Windows.Controls")]

namespace Microsoft.Windows.Controls
{
    public class DataGrid : Wpf.DataGrid
    {
        public new event EventHandler<DataGridBeginningEditEventArgs> BeginningEdit;
        public new event EventHandler<DataGridRowEventArgs> LoadingRow;
        public new event EventHandler<DataGridRowDetailsEventArgs> RowDetailsVisibilityChanged;

        protected override void OnBeginningEdit(Wpf.DataGridBeginningEditEventArgs e)
        {
            base.OnBeginningEdit(e);
            var args = new DataGridBeginningEditEventArgs(e.Column, e.Row, e.EditingEventArgs) { Cancel = e.Cancel };
            BeginningEdit?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }

        protected override void OnLoadingRow(Wpf.DataGridRowEventArgs e)
        {
            base.OnLoadingRow(e);
            LoadingRow?.Invoke(this, new DataGridRowEventArgs(e.Row));
        }

        protected override void OnRowDetailsVisibilityChanged(Wpf.DataGridRowDetailsEventArgs e)
        {
            base.OnRowDetailsVisibilityChanged(e);
            RowDetailsVisibilityChanged?.Invoke(this, new DataGridRowDetailsEventArgs(e.Row, e.DetailsElement));
        }
    }

    public class DataGridBeginningEditEventArgs : Wpf.DataGridBeginningEditEventArgs
    {
        public DataGridBeginningEditEventArgs(Wpf.DataGridColumn column, Wpf.DataGridRow row, RoutedEventArgs editingEventArgs)
            : base(column, row, editingEventArgs) { }
    }

    public class DataGridRowEventArgs : Wpf.DataGridRowEventArgs
    {
        public DataGridRowEventArgs(Wpf.DataGridRow row) : base(row) { }
    }

    public class DataGridRowDetailsEventArgs : Wpf.DataGridRowDetailsEventArgs
    {
        public DataGridRowDetailsEventArgs(Wpf.DataGridRow row, FrameworkElement detailsElement) : base(row, detailsElement) { }
    }

    public class DataGridTextColumn : Wpf.DataGridTextColumn { }
    public class DataGridCheckBoxColumn : Wpf.DataGridCheckBoxColumn { }
    public class DataGridComboBoxColumn : Wpf.DataGridComboBoxColumn { }
    public class DataGridTemplateColumn : Wpf.DataGridTemplateColumn { }
    public class DatePicker : Wpf.DatePicker { }
}

namespace Microsoft.Windows.Controls.Primitives
{
    // WPF's own DatePickerTextBox is sealed; the tool only names this type.
    public class DatePickerTextBox : System.Windows.Controls.TextBox { }
}
