/*
 * Code-behind for a XAML user control that only loads its markup in its constructor.
 */
namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// ContractUs.xaml 的交互逻辑
    /// </summary>
    public partial class ContractUs
    {
        public ContractUs()
        {
            InitializeComponent();
        }
    }
}
