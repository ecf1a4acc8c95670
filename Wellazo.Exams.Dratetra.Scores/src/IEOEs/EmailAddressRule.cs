/*
 * Scores an e-mail sending task by counting rows of tbl_outemail in an Access database file that
 * match optional recipient, attachment and copy texts. Initliaze must run first: it reads Weight,
 * File and Message from the second line of the rule text and the A=, FA= and C= values from the
 * lines after it. Score builds a LIKE query from whichever of those values are set. It returns
 * Weight when at least one row matches and 0 otherwise.
 */
using Wellazo.Data;
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;

namespace Wellazo.Exams.Dratetra.Scores.IEOEs
{
    class EmailAddressRule : Rule//email地址
    {
        #region 手写值
        //手写值
        /// <summary>
        /// 附件名
        /// </summary>
        private string Attach
        {
            get;
            set;
        }
        /// <summary>
        /// 收件人
        /// </summary>
        private string Sender
        {
            get;
            set;
        }
        /// <summary>
        /// 抄送人
        /// </summary>
        private string Copy
        {
            get;
            set;
        }
        #endregion
        /// <summary>
        /// |文件名|分值|描述信息 A=收件人 FA=附件名 C=抄送人
        /// 文件名——判断的文件，绝对路径或相对路径
        /// 分值——得分
        /// 描述信息——出错时的描述
        /// 收件人——收件人中应包含的内容
        /// 附件名——附件名中应包含的内容
        /// 抄送人——抄送人中应包含的内容
        /// </summary>
        public string Content
        {
            get;
            set;
        }
        public override bool Initliaze(string content)
        {
            using (System.IO.StringReader sr = new System.IO.StringReader(content))
            {
                // #注释
                sr.ReadLine();

                //声明信息
                var decl = sr.ReadLine();
                // The first line is always discarded. A missing declaration line becomes an empty
                // string, which splits into one field and fails the length check.
                string[] declfs = (decl ?? string.Empty).Split('|');
                int w;
                // Four fields are enough because the leading '|' leaves field 0 empty:
                // "|out.mdb|3|msg" gives file out.mdb, weight 3 and message msg.
                if (declfs.Length >= 4 && int.TryParse(declfs[2], out w))
                {
                    Weight = w;
                    File = declfs[1];
                    Message = declfs[3];
                    Content = sr.ReadToEnd();
                }
                else
                    return false;

            }
            if (Content != null)
            {
                string[] kvs = Content.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                var kvps = from v in kvs.Select(v => new { kv = v, kvp = v.Split('=') })
                           where v.kvp.Length > 1
                           select v.kvp;

                // Values are cut at a second '=', and a key repeated on two lines makes
                // ToDictionary throw out of Initliaze.
                var dict = kvps.ToDictionary(o => o[0], o => o[1]);
                if (dict.ContainsKey("A"))
                    Sender = dict["A"];
                if (dict.ContainsKey("FA"))
                    Attach = dict["FA"];
                if (dict.ContainsKey("C"))
                    Copy = dict["C"];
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
                        // When none of A, FA or C is given, the count covers every stored outgoing
                        // message, so any single e-mail scores.
                        cmd.CommandText = "select count(*) from tbl_outemail where 1=1";
                        if (Sender != null)
                        {
                            // The ? markers are positional, so parameters are added in the same
                            // order as their conditions.
                            cmd.CommandText += " and c_addressee like ?";
                            cmd.Parameters.AddWithValue("@sender", "%" + Sender + "%");
                        }
                        if (Attach != null)
                        {
                            cmd.CommandText += " and c_accessories like ?";
                            cmd.Parameters.AddWithValue("@attach", "%" + Attach + "%");
                        }
                        if (Copy != null)
                        {
                            cmd.CommandText += " and c_copyfor like ?";
                            cmd.Parameters.AddWithValue("@copy", "%" + Copy + "%");
                        }

                        // The count query returns one row with one column, which is cast to int.
                        int j = (int)DBHelper.FillDataSet(DBHelper.CreateDataAdapter<OleDbDataAdapter>(cmd), DBHelper.DisposeChain.DataAdapter).Tables[0].Rows[0][0];
                        if (j >= 1)
                            return Weight;
                    }
                    con.Close();
                    return 0;

                }
                catch (Exception ex)
                {
                    // Errors are shown in a message box before scoring 0.
                    MessageBox.Show(ex.Message, "错误");
                    return 0;
                }

            }
        }

    }
}
