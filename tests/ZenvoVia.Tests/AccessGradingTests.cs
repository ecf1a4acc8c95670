using System;
using System.IO;
using System.Text;
using DraleLio;
using Microsoft.Office.Interop.Access;
using Microsoft.Office.Interop.Access.Dao;
using Microsoft.Vbe.Interop;
using Xunit;

namespace ZenvoVia.Tests
{
    /// <summary>
    /// Grades Access answers the way the exam client does: a rule text and an exam folder holding
    /// exam.accdb, whose content is a database model held for that path in the Access stand-in.
    /// Each rule below is one group of single-rule points worth 1 each, so the score counts the
    /// points that pass.
    /// </summary>
    public class AccessGradingTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "zenvovia-" + Guid.NewGuid().ToString("N"));
        private readonly string dbPath;
        private readonly DatabaseFile file = new DatabaseFile();

        public AccessGradingTests()
        {
            Directory.CreateDirectory(dir);
            dbPath = Path.Combine(dir, "exam.accdb");
            File.WriteAllBytes(dbPath, new byte[0]);
            Application.Held[dbPath] = file;
        }

        public void Dispose()
        {
            Application.Held.Remove(dbPath);
            Directory.Delete(dir, true);
        }

        // ---- rule text and model ----------------------------------------------------------------

        private static string Leaf(string findParams, string value, int operType = 0)
        {
            return "<MarkRule FullScore=\"1\"><FindParams " + findParams + " /><OperatorParam ValueType=\"0\">" + operType
                + "</OperatorParam><StdAnswer><Value>" + value + "</Value><ValueDesc>期望</ValueDesc></StdAnswer></MarkRule>";
        }

        private static string Point(string wepType, string findParams, string value, int operType = 0)
        {
            return "<ScorePoint WepName=\"p\" WepType=\"" + wepType + "\"><MarkRuleGroup LogicOper=\"And\" FullScore=\"1\">"
                + Leaf(findParams, value, operType) + "</MarkRuleGroup><ScorePointDesc>d</ScorePointDesc></ScorePoint>";
        }

        private static string Quest(params string[] points)
        {
            return "<QuestItem SubjectType=\"Access\"><ScorePointGroup FileName=\"exam.accdb\">" + string.Concat(points)
                + "</ScorePointGroup></QuestItem>";
        }

        private MSAccessPing Grade(string rule, int points, out float score)
        {
            MSAccessPing ping = new MSAccessPing { TestPath = dir, GetTotalScore = points, AnsCont = rule };
            score = ping.Ping();
            return ping;
        }

        private static Field NewField(string name, params object[] properties)
        {
            Field field = new Field { Name = name };
            for (int i = 0; i < properties.Length; i += 2)
                field.Properties.Add(new Property { Name = (string)properties[i], Value = properties[i + 1] });
            return field;
        }

        private TableDef AddStudentTable()
        {
            TableDef student = new TableDef { Name = "Student" };
            student.Fields.Add(NewField("ID", "Type", 4));
            student.Fields.Add(NewField("Name", "Type", 10, "Size", 20, "Caption", "姓名"));
            student.Fields.Add(NewField("Birth", "Type", 8, "Format", "Short Date"));
            student.Properties.Add(new Property { Name = "Attributes", Value = 0 });
            file.Database.TableDefs.Add(student);
            return student;
        }

        // ---- through the dispatcher --------------------------------------------------------------

        [Fact]
        public void QuestPingGradesAnAccessAnswerOnItsDatabaseModel()
        {
            TableDef student = AddStudentTable();
            string rule = Quest(Point("TableSchema", "PropKey=\"FieldCaption\" TableName=\"Student\" ColumnName=\"Name\"", "姓名"));

            QuestPing q = new QuestPing { TestPath = dir, GetTotalScore = 10, AnsCont = rule };
            Assert.Equal(10f, q.Ping());
            Assert.Equal("", q.ShowErr);

            student.Fields["Name"].Properties["Caption"].Value = "名字";
            q = new QuestPing { TestPath = dir, GetTotalScore = 10, AnsCont = rule };
            Assert.Equal(0f, q.Ping());
            Assert.Contains("第 1 组第 1 个评分点：标准答案：[期望] 姓名", q.ShowErr);
            Assert.Contains("考生答案：名字", q.ShowErr);
        }

        [Fact]
        public void APointThatThrowsFailsAloneWithFullDetails()
        {
            AddStudentTable();
            // A rule without a standard answer throws in GetScore before its detail is added.
            string noStd = "<MarkRule FullScore=\"1\"><FindParams PropKey=\"FieldNumber\" TableName=\"Student\" /><OperatorParam ValueType=\"0\">0</OperatorParam></MarkRule>";
            string rule = Quest(Point("TableSchema", "PropKey=\"FieldNumber\" TableName=\"Student\"", "3"),
                "<ScorePoint WepName=\"p\" WepType=\"TableSchema\"><MarkRuleGroup LogicOper=\"And\" FullScore=\"1\">" + noStd + "</MarkRuleGroup></ScorePoint>");
            MSAccessPing ping = new MSAccessPing { TestPath = dir, GetTotalScore = 2, AnsCont = rule, AllGM = true };

            Assert.Equal(1f, ping.Ping());
            Assert.Contains("评分程序发生异常", ping.ShowErr);
        }

        // ---- one test per check kind --------------------------------------------------------------

        [Fact]
        public void TableSchemaReadsFieldAndTableProperties()
        {
            AddStudentTable();
            const string name = "TableName=\"Student\" ColumnName=\"Name\"";
            string rule = Quest(
                Point("TableSchema", "PropKey=\"FieldCaption\" " + name, "姓名"),
                // Size comes from the Size property, except for number types whose Type code is returned.
                Point("TableSchema", "PropKey=\"FieldSize\" " + name, "20"),
                Point("TableSchema", "PropKey=\"FieldSize\" TableName=\"Student\" ColumnName=\"ID\"", "4"),
                Point("TableSchema", "PropKey=\"FieldFormat\" TableName=\"Student\" ColumnName=\"Birth\"", "短日期"),
                Point("TableSchema", "PropKey=\"FieldPosition\" TableName=\"Student\" ColumnName=\"Birth\"", "3"),
                Point("TableSchema", "PropKey=\"FieldNumber\" TableName=\"Student\"", "3"),
                Point("TableSchema", "PropKey=\"LinkTable\" TableName=\"Student\"", "true"),
                Point("TableSchema", "PropKey=\"FieldCaption\" TableName=\"Teacher\" ColumnName=\"Name\"", "姓名"),
                // A point whose only child is a nested OR group: the second alternative passes.
                "<ScorePoint WepName=\"p\" WepType=\"TableSchema\"><MarkRuleGroup LogicOper=\"And\" FullScore=\"1\">"
                    + "<MarkRuleGroup LogicOper=\"Or\" FullScore=\"1\" NotLeaf=\"1\">"
                    + Leaf("PropKey=\"FieldCaption\" " + name, "名字") + Leaf("PropKey=\"FieldCaption\" " + name, "姓名")
                    + "</MarkRuleGroup></MarkRuleGroup></ScorePoint>");

            MSAccessPing ping = Grade(rule, 9, out float score);

            Assert.Equal(7f, score);
            Assert.Contains("第 1 组第 7 个评分点：标准答案：[期望] true", ping.ShowErr);
            Assert.Contains("考生答案：false", ping.ShowErr);
            Assert.Contains("第 1 组第 8 个评分点：标准答案：[期望] 姓名\r\n                      错误信息：未找到指定表'Teacher'", ping.ShowErr);
            Assert.DoesNotContain("第 9 个", ping.ShowErr);
        }

        [Fact]
        public void QueryReadsOutputFieldsAndSavedSql()
        {
            QueryDef select = new QueryDef { Name = "qStudent", SQL = "SELECT Student.Name, Student.Birth FROM Student;" };
            select.Fields.Add(new Field { Name = "Name", SourceTable = "Student", SourceField = "Name" });
            select.Fields.Add(NewField("Birth", "Format", "Long Date"));
            file.Database.QueryDefs.Add(select);
            file.Database.QueryDefs.Add(new QueryDef { Name = "qArchive", SQL = "INSERT INTO Archive ( Name, Birth )\r\nSELECT Student.Name, Student.Birth\r\nFROM Student;" });
            const string insertFrom = "PropKey=\"SQLString\" QueryName=\"qArchive\" ColumnName=\"Insert_From\" PropKeyDesc=\"Archive\" ";
            string rule = Quest(
                Point("Query", "PropKey=\"SourceTable\" QueryName=\"qStudent\" ColumnName=\"Name\"", "Student"),
                Point("Query", "PropKey=\"FieldFormat\" QueryName=\"qStudent\" ColumnName=\"Birth\"", "长日期"),
                Point("Query", "PropKey=\"FieldNumber\" QueryName=\"qStudent\"", "2"),
                // Insert_From: every "@@"-separated field of Define1 must be in the select list.
                Point("Query", insertFrom + "Define1=\"Student.Name@@Student.Birth\"", "true"),
                Point("Query", insertFrom + "Define1=\"Student.Name@@Student.Age\"", "true"));

            MSAccessPing ping = Grade(rule, 5, out float score);

            Assert.Equal(4f, score);
            Assert.Contains("第 1 组第 5 个评分点：标准答案：[期望] true\r\n                      考生答案：false", ping.ShowErr);
        }

        [Fact]
        public void RelationIsFoundFromItsPrimaryTableOnly()
        {
            file.Database.Relations.Add(new Relation { Name = "ClassStudent", Table = "Class", ForeignTable = "Student", Attributes = 256 });
            string rule = Quest(
                Point("Relation", "PropKey=\"TableRelations\" RelTable=\"Class\" RelForeignTable=\"Student\"", "true"),
                Point("Relation", "PropKey=\"RelAttributes\" RelTable=\"Class\" RelForeignTable=\"Student\"", "256"),
                Point("Relation", "PropKey=\"TableRelations\" RelTable=\"Student\" RelForeignTable=\"Class\"", "true"));

            MSAccessPing ping = Grade(rule, 3, out float score);

            Assert.Equal(2f, score);
            Assert.Contains("第 1 组第 3 个评分点", ping.ShowErr);
            Assert.Contains("未找到考生作答Relation信息", ping.ShowErr);
        }

        [Fact]
        public void MacroExistenceAndRenameComeFromTheSystemObjects()
        {
            // The grader lists macros with this statement over MSysObjects; the model holds its records.
            const string macroSql = "SELECT MSysObjects.Name FROM MsysObjects WHERE (Left([Name],1)<>'~') AND (MSysObjects.Type)= -32766 ORDER BY MSysObjects.Name";
            QueryDef macros = new QueryDef { SQL = macroSql };
            foreach (string name in new[] { "AutoExec", "mcrOpen" })
            {
                Fields record = new Fields();
                record.Add(new Field { Name = "Name", Value = name });
                macros.Records.Add(record);
            }
            file.Database.QueryDefs.Add(macros);
            string rule = Quest(
                Point("Macro", "PropKey=\"IsExistMacro\" MacroName=\"mcrOpen\"", "True"),
                Point("Macro", "PropKey=\"ReName\" OldMacroName=\"Macro1\" MacroName=\"mcrOpen\"", "True"),
                Point("Macro", "PropKey=\"ReName\" OldMacroName=\"AutoExec\" MacroName=\"mcrOpen\"", "True"));

            MSAccessPing ping = Grade(rule, 3, out float score);

            Assert.Equal(2f, score);
            Assert.Contains("第 1 组第 3 个评分点：标准答案：[期望] True\r\n                      考生答案：False【未将宏‘AutoExec’重命名为‘mcrOpen’", ping.ShowErr);
        }

        [Fact]
        public void FormReadsFormAndControlPropertiesAndComparesControls()
        {
            Form form = new Form { Name = "frmMain", Caption = "学生信息" };
            form.Controls.Add(new CommandButton { Name = "cmdOK", FontName = "宋体", Top = 1000, Height = 500, TabIndex = 1 });
            form.Controls.Add(new CommandButton { Name = "cmdCancel", FontName = "宋体", Top = 2000, Height = 500, TabIndex = 0 });
            form.Controls.Add(new TextBox { Name = "txtName", FontName = "黑体", TabIndex = 2 });
            file.Forms.Add(form);
            const string f = "FormName=\"frmMain\" ";
            string rule = Quest(
                Point("Form", f + "PropKey=\"FormCaption\"", "学生信息"),
                Point("Form", f + "PropKey=\"GetFontName\" ColumnName=\"cmdOK\"", "宋体"),
                Point("Form", f + "PropKey=\"GetFontName\" ColumnName=\"cmdOK\" PropKeyParam=\"EqualValue\" PropKeyDesc=\"cmdCancel\"", "True"),
                Point("Form", f + "PropKey=\"GetFontName\" ColumnName=\"txtName\" PropKeyParam=\"EqualValue\" PropKeyDesc=\"cmdOK\"", "False"),
                // Gap between the buttons: 2000 - (1000 + 500).
                Point("Form", f + "PropKey=\"FormCtlTop\" ColumnName=\"cmdCancel\" PropKeyParam=\"TwoButtonUpperSpacing\" PropKeyDesc=\"cmdOK\"", "500"),
                Point("Form", f + "PropKey=\"FormTabIndex\" ColumnName=\"cmdOK,cmdCancel,txtName\"", "cmdCancel,cmdOK,txtName"),
                Point("Form", f + "PropKey=\"GetFontName\" ColumnName=\"lblMissing\"", "宋体"));

            MSAccessPing ping = Grade(rule, 7, out float score);

            Assert.Equal(6f, score);
            Assert.Contains("第 1 组第 7 个评分点", ping.ShowErr);
            Assert.Contains("未找到指定Form'frmMain'中'lblMissing'", ping.ShowErr);
        }

        [Fact]
        public void ReportReadsReportControlAndGroupProperties()
        {
            Report report = new Report { Name = "rptStudent", Caption = "学生报表" };
            report.Controls.Add(new Label { Name = "lblTitle", Caption = "学生名单", Top = 1440 });
            report.Controls.Add(new TextBox { Name = "txtName", ControlSource = "Name" });
            report.GroupLevels.Add(new GroupLevel { ControlSource = "ClassID" });
            file.Reports.Add(report);
            const string r = "ReportName=\"rptStudent\" ";
            string rule = Quest(
                Point("Report", r + "PropKey=\"ReportCaption\"", "学生报表"),
                Point("Report", r + "PropKey=\"GetReportCtlText\" ColumnName=\"lblTitle\"", "学生名单"),
                // 1440 twips are 2.54 cm.
                Point("Report", r + "PropKey=\"ReportControlTop\" ColumnName=\"lblTitle\"", "2.54"),
                Point("Report", r + "PropKey=\"ReportBodyPropControlSource\" ColumnName=\"txtName\"", "Name"),
                Point("Report", r + "PropKey=\"ReportGroupLevel\" ColumnName=\"0\"", "ClassID"),
                Point("Report", "ReportName=\"rptMissing\" PropKey=\"ReportCaption\"", "学生报表"));

            MSAccessPing ping = Grade(rule, 6, out float score);

            Assert.Equal(5f, score);
            Assert.Contains("第 1 组第 6 个评分点", ping.ShowErr);
            Assert.Contains("获取报表'rptMissing信息时出错", ping.ShowErr);
        }

        [Fact]
        public void ControlTakesTheVbaCodeBetweenTheFlags()
        {
            // Each module's whole text is one entry that the flags are matched against.
            foreach (string code in new[] { "'Begin", "Private Sub cmdOK_Click()\r\nDoCmd.Close\r\nEnd Sub", "'End", "DoCmd.Quit" })
            {
                VBComponent module = new VBComponent();
                module.CodeModule.CodeLines.AddRange(code.Split(new[] { "\r\n" }, StringSplitOptions.None));
                file.VBProject.VBComponents.Add(module);
            }
            const string flags = "PropKey=\"VBSourceCode\" BeginFlag=\"'Begin\" EndFlag=\"'End\"";
            string rule = Quest(Point("Control", flags, "DoCmd.Close", 7), Point("Control", flags, "DoCmd.Quit", 7));

            MSAccessPing ping = Grade(rule, 2, out float score);

            Assert.Equal(1f, score);
            Assert.Contains("第 1 组第 2 个评分点", ping.ShowErr);
        }

        [Fact]
        public void TextComparesTheNonBlankLinesOfAGbkFile()
        {
            File.WriteAllText(Path.Combine(dir, "names.txt"), "张三\r\n\r\n李四\r\n", Encoding.GetEncoding(936));
            string Lines(string a, string b) =>
                "<ScorePoint WepName=\"p\" WepType=\"Text\"><MarkRuleGroup LogicOper=\"And\" FullScore=\"1\"><MarkRule FullScore=\"1\">"
                + "<FindParams PropKey=\"LinesEqual\" FileName=\"names.txt\" /><OperatorParam ValueType=\"0\">0</OperatorParam>"
                + "<StdAnswer AnsType=\"1\"><Value>" + a + "</Value><Value>" + b + "</Value></StdAnswer></MarkRule></MarkRuleGroup></ScorePoint>";

            MSAccessPing ping = Grade(Quest(Lines("张三", "李四"), Lines("张三", "王五")), 2, out float score);

            Assert.Equal(1f, score);
            Assert.Contains("第 1 组第 2 个评分点：标准答案：[] 张三 或 王五\r\n                      考生答案：张三 || 李四", ping.ShowErr);
        }
    }
}
