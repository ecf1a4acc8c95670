using System.Diagnostics;
using System.Windows.Forms;
using Wellazo.Configuration;
using Wellazo.Dratetra.Exam.Configuration;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// The contact page: the customer-service title and address of the customInfo section
    /// (customServices); the address opens on click.
    /// </summary>
    public class UCContractUs : UserControl
    {
        public UCContractUs()
        {
            var service = ConfigurationManager.GetSection<CustomInfoConfiguration>()?.CustomServices;
            var link = new LinkLabel { Dock = DockStyle.Top, Height = 30, Text = service?.Url ?? "" };
            link.LinkClicked += (s, e) =>
            {
                if (!string.IsNullOrEmpty(link.Text))
                    Process.Start(link.Text);
            };
            Controls.Add(link);
            Controls.Add(new Label { Dock = DockStyle.Top, Height = 30, Text = service?.Title ?? "联系我们" });
        }
    }
}
