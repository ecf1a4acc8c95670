// Stand-in for Microsoft.Office.Interop.Access (Access's application object model): plain classes with
// settable state and collections, only the members the Access grader calls, no COM. A database file's
// content is a DatabaseFile a test or example holds for its path in Application.Held; opening the
// path gives that model (an empty one when none is held).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Access.Dao;
using Microsoft.Vbe.Interop;

namespace Microsoft.Office.Interop.Access
{
    /// <summary>Stand-in state: what one Access database file holds.</summary>
    public class DatabaseFile
    {
        public Database Database { get; set; } = new Database();
        /// <summary>The forms and reports saved in the file (Application.Forms/Reports hold the open ones).</summary>
        public List<Form> Forms { get; } = new List<Form>();
        public List<Report> Reports { get; } = new List<Report>();
        public VBProject VBProject { get; set; } = new VBProject();
        /// <summary>Options read by Application.GetOption, by name.</summary>
        public Dictionary<string, object> Options { get; } = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>Compares file paths as the same file whichever separators they are written with.</summary>
    public class FilePathComparer : IEqualityComparer<string>
    {
        private static string Normal(string path)
        {
            return Path.GetFullPath(path.Replace('\\', '/')).TrimEnd('/');
        }

        public bool Equals(string x, string y) { return Normal(x) == Normal(y); }

        public int GetHashCode(string path) { return Normal(path).GetHashCode(); }
    }

    public class Application : _Application { }

    public class _Application
    {
        /// <summary>Stand-in state: the database file model held for each path.</summary>
        public static Dictionary<string, DatabaseFile> Held { get; } = new Dictionary<string, DatabaseFile>(new FilePathComparer());

        private DatabaseFile current;

        public _Application() { DoCmd = new DoCmd(this); }

        public Application Application { get { return (Application)this; } }
        public MsoAutomationSecurity AutomationSecurity { get; set; }
        public bool Visible { get; set; }
        public DoCmd DoCmd { get; }
        /// <summary>The open forms and reports.</summary>
        public Forms Forms { get; } = new Forms();
        public Reports Reports { get; } = new Reports();

        public VBE VBE
        {
            get { return new VBE { ActiveVBProject = Current.VBProject }; }
        }

        internal DatabaseFile Current
        {
            get
            {
                if (current == null) throw new InvalidOperationException("There is no current database.");
                return current;
            }
        }

        public void OpenCurrentDatabase(string filepath, bool Exclusive = false, string bstrPassword = "")
        {
            if (current != null) throw new InvalidOperationException("You already have the database open.");
            if (!File.Exists(filepath)) throw new FileNotFoundException("Could not find file '" + filepath + "'.", filepath);
            DatabaseFile file;
            current = Held.TryGetValue(filepath, out file) ? file : new DatabaseFile();
        }

        public void CloseCurrentDatabase()
        {
            Forms.Clear();
            Reports.Clear();
            current = null;
        }

        public Database CurrentDb() { return Current.Database; }

        public object GetOption(string OptionName)
        {
            object value;
            if (!Current.Options.TryGetValue(OptionName, out value))
                throw new ArgumentException("'" + OptionName + "' isn't a valid option name.", "OptionName");
            return value;
        }

        public void Quit(AcQuitOption Option) { current = null; }
    }

    public class DoCmd
    {
        private readonly _Application app;

        internal DoCmd(_Application app) { this.app = app; }

        public void SetWarnings(object WarningsOn) { }

        public void OpenForm(object FormName, AcFormView View, object FilterName, object WhereCondition,
            AcFormOpenDataMode DataMode, AcWindowMode WindowMode, object OpenArgs)
        {
            string name = Convert.ToString(FormName);
            Form form = app.Current.Forms.Find(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
            if (form == null) throw new ArgumentException("The form name '" + name + "' is misspelled or refers to a form that doesn't exist.");
            if (!app.Forms.Contains(form)) app.Forms.Add(form);
        }

        public void OpenReport(string ReportName, AcView View, object FilterName, object WhereCondition,
            AcWindowMode WindowMode, object OpenArgs)
        {
            Report report = app.Current.Reports.Find(r => string.Equals(r.Name, ReportName, StringComparison.OrdinalIgnoreCase));
            if (report == null) throw new ArgumentException("The report name '" + ReportName + "' you entered is misspelled or refers to a report that isn't open or doesn't exist.");
            if (!app.Reports.Contains(report)) app.Reports.Add(report);
        }

        public void Close(AcObjectType ObjectType, object ObjectName, AcCloseSave Save)
        {
            if (ObjectType == AcObjectType.acReport)
                app.Reports.RemoveAll(r => string.Equals(r.Name, Convert.ToString(ObjectName), StringComparison.OrdinalIgnoreCase));
        }
    }

    public class Forms : List<Form>
    {
        public Form this[object Item]
        {
            get
            {
                string name = Convert.ToString(Item);
                Form form = Find(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
                if (form == null) throw new ArgumentException("Microsoft Access can't find the form '" + name + "' referred to.");
                return form;
            }
        }
    }

    public class Reports : List<Report> { }

    public class Controls : List<Control> { }

    public class Form
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public byte ScrollBars { get; set; }
        public byte MinMaxButtons { get; set; }
        public byte BorderStyle { get; set; }
        public bool RecordSelectors { get; set; }
        public bool NavigationButtons { get; set; }
        public bool DividingLines { get; set; }
        public bool ControlBox { get; set; }
        public string RecordSource { get; set; }
        public string Filter { get; set; }
        public bool AllowAdditions { get; set; }
        public bool AllowEdits { get; set; }
        public bool AllowDeletions { get; set; }
        public bool AllowFilters { get; set; }
        public bool CloseButton { get; set; }
        public string Picture { get; set; }
        public bool PictureTiling { get; set; }
        public Controls Controls { get; } = new Controls();
    }

    public class GroupLevel
    {
        public string ControlSource { get; set; }
        public short GroupInterval { get; set; }
        public bool SortOrder { get; set; }
    }

    public class Report
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public string RecordSource { get; set; }
        public Controls Controls { get; } = new Controls();
        /// <summary>Stand-in state: the report's grouping and sorting levels, from 0.</summary>
        public List<GroupLevel> GroupLevels { get; } = new List<GroupLevel>();

        public GroupLevel get_GroupLevel(int Index) { return GroupLevels[Index]; }
    }

    /// <summary>
    /// A control on a form or report. Access gives each control type its own interface; the
    /// stand-in keeps the properties the grader reads here, once, and the types below as kinds.
    /// </summary>
    public class Control
    {
        public string Name { get; set; }
        public short Section { get; set; }
        public short Left { get; set; }
        public short Top { get; set; }
        public short Width { get; set; }
        public short Height { get; set; }
        public short TabIndex { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Locked { get; set; }
        public byte SpecialEffect { get; set; }
        public int BackColor { get; set; }
        public int BorderColor { get; set; }
        public int ForeColor { get; set; }
        public string FontName { get; set; }
        public short FontSize { get; set; }
        public short FontBold { get; set; }
        public short FontWeight { get; set; }
        public bool FontItalic { get; set; }
        public bool FontUnderline { get; set; }
        public string Caption { get; set; }
        public string Text { get; set; }
        public string ControlSource { get; set; }
        public string DefaultValue { get; set; }
        public string Format { get; set; }
        public string InputMask { get; set; }
        public string OnClick { get; set; }
        public string RowSource { get; set; }
        public string RowSourceType { get; set; }
    }

    public class Attachment : Control { }
    public class BoundObjectFrame : Control { }
    public class CheckBox : Control { }
    public class ComboBox : Control { }
    public class CommandButton : Control { }
    public class CustomControl : Control { }
    public class Image : Control { }
    public class Label : Control { }
    public class Line : Control { }
    public class ListBox : Control { }
    public class NavigationButton : Control { }
    public class NavigationControl : Control { }
    public class ObjectFrame : Control { }
    public class OptionButton : Control { }
    public class OptionGroup : Control { }
    public class PageBreak : Control { }
    public class Rectangle : Control { }
    public class SubForm : Control { }
    public class TabControl : Control { }
    public class TextBox : Control { }
    public class ToggleButton : Control { }
    public class WebBrowserControl : Control { }
}
