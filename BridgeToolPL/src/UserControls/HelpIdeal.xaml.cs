/*
 * A help panel that shows an XPS file in the document viewer dvr1. A click on the toggle button
 * clears all six toggles, checks the clicked one, and opens the XPS file from the Help folder
 * read-only into the viewer. StorePackage ties a PackageStore registration to a disposable object.
 * Resizing keeps the viewer 60 pixels shorter than the control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.IO.Packaging;
using System.Windows.Xps.Packaging;
using System.IO;
using ClientReg;

namespace BridgeTool.PL.UserControls
{    
    public partial class HelpIdeal : UserControl
    {
        public HelpIdeal()
        {
            InitializeComponent();            
        }
                
        void btnConfProv_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.Primitives.ToggleButton v_btn = sender as System.Windows.Controls.Primitives.ToggleButton;

            // All toggles are cleared first so that only the clicked one stays checked.
            ResetToggleButtons();

            v_btn.IsChecked = true;
            BO.FolderPath fp = new BO.FolderPath();
            // The file path is the Help folder from BO.FolderPath joined with the file name.
            string strPDF = fp.getPath("Help", "") + "ideal.xps";
            XpsDocument xpsDoc = new XpsDocument(strPDF, FileAccess.Read);
            Uri pkgUri = new Uri(strPDF, UriKind.Absolute);
            Package pkg = PackageStore.GetPackage(pkgUri);
            System.Windows.Documents.FixedDocumentSequence fds = xpsDoc.GetFixedDocumentSequence();
            dvr1.Document = fds;
            dvr1.Focus();
        }
        private void ResetToggleButtons()
        {
            btnConfProv.IsChecked = false;
            btnMapCol.IsChecked = false;
            btnMapVal.IsChecked = false;
            btnConfFil.IsChecked = false;
            btnUplFil.IsChecked = false;
            btnRunLod.IsChecked = false;
        }
        /// <summary>
        /// Adds the package under uri and returns a Disposer whose disposal removes it again.
        /// Wrapping the result in a using block therefore limits the registration to that block.
        /// </summary>
        public static IDisposable StorePackage(Uri uri, Package package)
        {
            PackageStore.AddPackage(uri, package);
            return new Disposer(() => PackageStore.RemovePackage(uri));
        }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Math.Max keeps the height at zero or above when the control is shorter than 60
            // pixels.
            dvr1.Height = Math.Max(0, this.ActualHeight - 60);
        }

    }
}
