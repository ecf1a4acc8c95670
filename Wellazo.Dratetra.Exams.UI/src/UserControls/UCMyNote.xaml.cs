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
    /// UCMyNote.xaml 的交互逻辑
    /// </summary>
    public partial class UCMyNote : UserControl
    {
        public UCMyNote()
        {
            InitializeComponent();
        }

        private void BtnBack_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}
