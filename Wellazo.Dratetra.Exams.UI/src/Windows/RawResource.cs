using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Wellazo.Dratetra.Exams.UI.Windows
{
    /// <summary>
    /// A file or folder of a question's original materials.
    /// </summary>
    public class FileDescription
    {
        public string FullName { get; set; }

        public bool IsFolder { get; set; }

        public string ExtName { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Shown size, e.g. " 12K"; null for a folder.
        /// </summary>
        public string Size { get; set; }
    }

    /// <summary>
    /// Lists the original materials of the exam's questions. Double-clicking opens an entry; with a
    /// mapping (one folder per question), double-clicking a question's folder lists its contents.
    /// </summary>
    public class RawResource : Window
    {
        private readonly IDictionary<string, List<FileDescription>> mapping;
        private readonly ListView list = new ListView();

        public RawResource(List<FileDescription> files) : this(null, files)
        {
        }

        public RawResource(Dictionary<string, List<FileDescription>> mapping, List<FileDescription> files)
        {
            this.mapping = mapping;
            Title = "原始素材";
            Width = 560;
            Height = 400;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            var view = new GridView();
            view.Columns.Add(new GridViewColumn { Header = "名称", DisplayMemberBinding = new System.Windows.Data.Binding(nameof(FileDescription.Name)), Width = 300 });
            view.Columns.Add(new GridViewColumn { Header = "类型", DisplayMemberBinding = new System.Windows.Data.Binding(nameof(FileDescription.ExtName)) });
            view.Columns.Add(new GridViewColumn { Header = "大小", DisplayMemberBinding = new System.Windows.Data.Binding(nameof(FileDescription.Size)) });
            list.View = view;
            list.ItemsSource = files;
            list.MouseDoubleClick += List_MouseDoubleClick;
            Content = list;
        }

        private void List_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var item = list.SelectedItem as FileDescription;
            if (item == null)
                return;
            if (item.IsFolder && mapping != null && mapping.TryGetValue(item.Name, out var contents))
            {
                list.ItemsSource = contents;
                return;
            }
            try
            {
                Process.Start(item.FullName);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                MessageBox.Show("无法打开" + item.Name, "提示");
            }
        }
    }
}
