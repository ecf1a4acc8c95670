/*
 * Scores typed e-mail text. Initliaze reads Weight, File and Message from the second rule line and
 * keeps the remaining lines, with spaces removed, as Content. Score reads every body in
 * tbl_outemail of the Access database file and returns Weight for the first body that contains
 * each non-empty line of Content. Bodies stored as RTF are turned into plain text first.
 */
using Wellazo.Data;
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;

namespace Wellazo.Exams.Dratetra.Scores.IEOEs
{
    class InputTextRule : Rule//输入文字规则（查找文字，但必须在内容中的某一位置，与AQTx中的规则不同）
    {
        public string Content { get; set; }

        public override bool Initliaze(string content)
        {
            using (System.IO.StringReader sr = new System.IO.StringReader(content))
            {
                sr.ReadLine();
                string decl = sr.ReadLine();
                string[] declFs = (decl ?? string.Empty).Split('|');
                int w;
                if (declFs.Length >= 4 && int.TryParse(declFs[2], out w))
                {
                    Weight = w;
                    File = declFs[1];
                    Message = declFs[3];
                    // Spaces are removed here so that Content can be compared with bodies, which
                    // Score also strips of spaces.
                    Content = sr.ReadToEnd().Replace(" ", "");

                }
                else
                    return false;

            }
            return true;
        }

        public override int Score()
        {
            string desfile = System.IO.Path.Combine(BasePath, File);
            if (!System.IO.File.Exists(desfile))
                return 0;
            string connectionString = string.Format("provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}", desfile);
            using (OleDbConnection con = new OleDbConnection(connectionString))
            {
                try
                {
                    con.Open();
                    using (OleDbCommand cmd = con.CreateCommand())
                    {
                        cmd.CommandText = "select m_emailcont from tbl_outemail where 1=1";
                        using (DataTable dt = DBHelper.FillDataSet(DBHelper.CreateDataAdapter<OleDbDataAdapter>(cmd), DBHelper.DisposeChain.DataAdapter).Tables[0])
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                string contentstr = dr[0].ToString().Trim();
                                // A trimmed body wrapped in braces is treated as RTF and converted
                                // through a RichTextBox; DBNull values read as empty strings.
                                if (contentstr.StartsWith("{") && contentstr.EndsWith("}"))
                                {
                                    RichTextBox rt = new RichTextBox();
                                    rt.Rtf = dr[0].ToString();
                                    contentstr = rt.Text;

                                }
                                string tempcontentstr = contentstr.Replace("\r", "").Replace(" ", "");
                                // Each expected line is searched for on its own: Content
                                // "DearSir\r\nThanks" gives the lines DearSir and Thanks, and the
                                // body "Dear Sir,\r\nThanks." becomes "DearSir,\nThanks.", which
                                // contains both.
                                string[] lines = Content.Trim().Replace("\r", "").Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                                // An empty Content yields no lines, so the first row read scores.
                                bool s = true;
                                foreach(var line in lines)
                                {
                                    if (tempcontentstr.IndexOf(line) < 0)
                                    {
                                        s = false;
                                        break;
                                    }
                                }
                                if (s)
                                    return Weight;
                            }
                        }
                    }
                    con.Close();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "错误");
                    return 0;
                }
                // No rows, or no row containing every line, scores 0.
                return 0;
            }
        }
    }
}
