/*
 * Personal-study panel whose collection, note and chart buttons do no work of their own: each
 * click is re-raised as a public event with the original sender and arguments, so the hosting
 * window decides what happens. Two write-only flags switch the expiry-date area and the logo image
 * on or off.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Windows.Media.Imaging;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// UCMyExcises.xaml 的交互逻辑
    /// </summary>
    public partial class UCMyExcises : UserControl
    {
        public event EventHandler<RoutedEventArgs> OnChartClick;
        public event EventHandler OnNoteClick;
        public event EventHandler OnMyCollectionClick;


        public UCMyExcises()
        {
            InitializeComponent();
            // The path is resolved against the application folder, not the process's current
            // directory, so the logo is found in the folder that holds ui_images.
            this.imgLogo2.Source = new BitmapImage(new Uri(System.IO.Path.GetFullPath(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ui_images/logo2.png"))));
        }

        /// <summary>
        /// Collapsed removes the date area from layout entirely, whereas ShowLogo uses Hidden,
        /// which keeps the logo's space reserved.
        /// </summary>
        public bool ShowExpriseDate 
        { 
            set
            {
                this.wrapExpriseDate.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        public bool ShowLogo
        {
            set
            {
                this.imgLogo2.Visibility= value?Visibility.Visible:Visibility.Hidden;
            }
        }
        private void BtnCollection_Click(object sender, RoutedEventArgs e)
        {
            // The null-conditional invoke means a click with no subscriber does nothing.
            OnMyCollectionClick?.Invoke(sender, e);
        }

        private void BtnNote_Click(object sender, RoutedEventArgs e)
        {
            OnNoteClick?.Invoke(sender, e);
        }

        private void btnCharts_Click(object sender, RoutedEventArgs e)
        {
            OnChartClick?.Invoke(sender, e);
        }
    }
}
