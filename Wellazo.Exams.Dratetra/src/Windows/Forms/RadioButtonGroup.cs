using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Wellazo.Windows.Forms
{
    public class ChangedEventArgs<T> : EventArgs
    {
        public ChangedEventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; }
    }

    /// <summary>
    /// Radio buttons that exclude one another wherever they sit (WinForms groups radio buttons
    /// only within one container). Checking one unchecks the others and raises Changed with it.
    /// </summary>
    public class RadioButtonGroup
    {
        private readonly List<RadioButton> buttons = new List<RadioButton>();

        public event EventHandler<ChangedEventArgs<RadioButton>> Changed;

        public RadioButton this[int index] => buttons[index];

        /// <summary>
        /// The checked button, or null when none is.
        /// </summary>
        public RadioButton Checked => buttons.FirstOrDefault(o => o.Checked);

        public void Add(RadioButton button)
        {
            buttons.Add(button);
            button.CheckedChanged += Button_CheckedChanged;
        }

        private void Button_CheckedChanged(object sender, EventArgs e)
        {
            var button = (RadioButton)sender;
            if (!button.Checked)
                return;
            foreach (var other in buttons)
            {
                if (other != button)
                    other.Checked = false;
            }
            Changed?.Invoke(this, new ChangedEventArgs<RadioButton>(button));
        }
    }

    public static class ByteHelper
    {
        /// <summary>
        /// Index of the lowest set bit: 1 gives 0, 4 gives 2, 12 gives 2; 0 gives -1.
        /// </summary>
        public static int FindFirstOne(int value)
        {
            for (int i = 0; i < 32; i++)
            {
                if ((value & (1 << i)) != 0)
                    return i;
            }
            return -1;
        }
    }

    public static class FormHelper
    {
        /// <summary>
        /// Shows the form modally above all other windows.
        /// </summary>
        public static DialogResult ShowTopDialog(Form form)
        {
            form.TopMost = true;
            return form.ShowDialog();
        }
    }
}
