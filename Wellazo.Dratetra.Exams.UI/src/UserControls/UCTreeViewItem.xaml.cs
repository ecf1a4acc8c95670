/*
 * A WPF user control whose constructor only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.Dratetra;
using Wellazo.IO;
using Wellazo.Exams.UI;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// UCTreeViewItem.xaml 的交互逻辑
    /// </summary>
    public partial class UCTreeViewItem : UserControl
    {
        public UCTreeViewItem()
        {
            InitializeComponent();
        }
    }
}
