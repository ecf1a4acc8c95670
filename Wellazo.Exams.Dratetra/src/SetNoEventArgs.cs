using System;

namespace Wellazo.Exams.Dratetra
{
    /// <summary>
    /// Names the practice set to start and whether it is a trial set.
    /// </summary>
    public class SetNoEventArgs : EventArgs
    {
        public int SetNo { get; set; }

        public bool IsTryuse { get; set; }
    }
}
