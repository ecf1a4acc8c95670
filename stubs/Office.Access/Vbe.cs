// Stand-in for Microsoft.Vbe.Interop (the VBA editor objects reached through Application.VBE):
// plain classes with settable state, only the members the Access grader calls.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Vbe.Interop
{
    public class VBE
    {
        public VBProject ActiveVBProject { get; set; } = new VBProject();
    }

    public class VBProject
    {
        public VBComponents VBComponents { get; } = new VBComponents();
    }

    public class VBComponents : IEnumerable
    {
        private readonly List<VBComponent> items = new List<VBComponent>();

        public int Count { get { return items.Count; } }

        /// <summary>Stand-in state: fills the collection.</summary>
        public void Add(VBComponent component) { items.Add(component); }

        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class VBComponent
    {
        public CodeModule CodeModule { get; set; } = new CodeModule();
    }

    public class CodeModule
    {
        /// <summary>Stand-in state: the module's code, one entry a line.</summary>
        public List<string> CodeLines { get; } = new List<string>();

        public int CountOfLines { get { return CodeLines.Count; } }

        /// <summary>Lines(StartLine, Count): that many lines from StartLine (from 1), joined by CRLF.</summary>
        public string get_Lines(int StartLine, int Count)
        {
            return string.Join("\r\n", CodeLines.GetRange(StartLine - 1, Count));
        }
    }
}
